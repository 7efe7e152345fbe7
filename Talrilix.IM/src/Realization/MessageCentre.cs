/*
 * Buffers incoming chat messages per conversation until a window reads them. Enqueue records the
 * conversation in divides, then either hands the message straight to an open chat window or stores
 * it as unread and raises OnRecevieMessage. MessageCount and GetMessages read or drain that
 * buffer. SynObject guards both collections against calls from several threads.
 */
using System.Collections.Generic;
using IMService.Model;
using Talrilix.IM.Model;
using Talrilix.IM.UI;

namespace Talrilix.IM.Realization
{
    /// <summary>
    /// 消息中心：群聊与单聊消息按会话（群ID或对方用户ID）缓存为未读，
    /// 会话的聊天窗口已打开时直接交给窗口
    /// </summary>
    public class MessageCentre
    {
        /// <summary>
        /// Raised after a message is stored as unread, outside the lock, and not raised when an
        /// open window takes the message.
        /// </summary>
        public event RecevieMessageEventHandler OnRecevieMessage;

        private readonly object SynObject = new object();

        /// <summary>
        /// Unread messages keyed by group ID for group chats and by sender ID otherwise; a key is
        /// removed when GetMessages drains it.
        /// </summary>
        private readonly Dictionary<string, List<IMMessage>> messages = new Dictionary<string, List<IMMessage>>();

        /// <summary>
        /// One entry per conversation key, in order of first arrival. Entries are never removed,
        /// including when no unread messages remain.
        /// </summary>
        private readonly List<MessageDivide> divides = new List<MessageDivide>();

        /// <summary>
        /// 是否已收到过消息
        /// </summary>
        public bool IsFirstMsgArrEd { get; private set; }

        public void Enqueue(ChatModel chatModel)
        {
            bool isGroup = chatModel.chatType == ChatType.GroupChat;
            // Group messages are keyed by group, so senders in one group share a conversation. For
            // example, a message from u1 in group g9 is keyed g9, while a one-to-one message from
            // u1 is keyed u1.
            string key = isGroup ? chatModel.groupId : chatModel.from;
            IMMessage message = new IMMessage { From = chatModel.from, Content = chatModel.content, CreateTime = chatModel.createTime, MsgType = chatModel.msgType };
            lock (SynObject)
            {
                // The conversation is recorded even when its window is open, so it always shows in
                // the divides list.
                if (divides.Find(d => d.From == key) == null)
                {
                    divides.Add(new MessageDivide { From = key, NikeName = chatModel.from, ViewType = chatModel.chatType });
                }
            }
            // Window lookup is by exact form type and a form Name equal to the key, matching the
            // Name convention described for chat windows.
            ChatView chatView = OpenFormsHelper.FindOpenForm(isGroup ? typeof(GroupChatView) : typeof(MonoChatView), key) as ChatView;
            if (chatView != null)
            {
                chatView.IncomingMessage(message);
                // Returning here means a message shown in an open window is never counted as
                // unread and raises no event.
                return;
            }
            lock (SynObject)
            {
                if (!messages.ContainsKey(key))
                {
                    messages[key] = new List<IMMessage>();
                }
                messages[key].Add(message);
                // Set only once a message is actually buffered, and never reset.
                IsFirstMsgArrEd = true;
            }
            if (OnRecevieMessage != null)
            {
                OnRecevieMessage();
            }
        }

        public List<MessageDivide> GetMessageDivides()
        {
            // Returns the internal list itself without taking the lock, so callers see later
            // additions.
            return divides;
        }

        /// <summary>
        /// 会话的未读消息数
        /// </summary>
        public int MessageCount(string key)
        {
            lock (SynObject)
            {
                // An unknown or already drained key counts as 0.
                return messages.ContainsKey(key) ? messages[key].Count : 0;
            }
        }

        /// <summary>
        /// 取出会话的未读消息（取出后即为已读）
        /// </summary>
        public List<IMMessage> GetMessages(string key)
        {
            lock (SynObject)
            {
                List<IMMessage> list;
                if (!messages.TryGetValue(key, out list))
                {
                    // Returns a fresh empty list rather than null for an unknown key.
                    return new List<IMMessage>();
                }
                // Removing the key is what marks the messages as read; the list removed is the one
                // returned.
                messages.Remove(key);
                return list;
            }
        }
    }
}
