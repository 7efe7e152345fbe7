/*
 * Plain message record for the dialogue page; its auto-properties do no checking, so Location can
 * hold values other than L and R.
 */
namespace TalriLix.Base.Action
{
    /// <summary>
    /// 对话页面的一条消息：Location L为左（问）、R为右（答）.
    /// </summary>
    public class MessageItem
    {
        public string ID { get; set; }
        public string Content { get; set; }
        public string Location { get; set; }
        public int Speech { get; set; }
        public string Title { get; set; }
        public int IsMerge { get; set; }
        public int LanType { get; set; }
        public int IsWordEnd { get; set; }
    }
}
