/*
 * One-to-one chat window; the sender name shown is the window title, from the base NickOf.
 */
using IMService.Model;

namespace Talrilix.IM.UI
{
    /// <summary>
    /// 单聊窗口
    /// </summary>
    public class MonoChatView : ChatView
    {
        public MonoChatView() : base(ChatType.FriendChat)
        {
        }
    }
}
