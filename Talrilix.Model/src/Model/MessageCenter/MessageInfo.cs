/*
 * Base message record for broadcast and notification messages. A message is identified by Id
 * together with MessageType, and it raises a read-change event at most once.
 */
using System;

namespace Talrilix.Model.MessageCenter
{
    public class MessageInfo
    {
        public bool IsRead { get; set; }

        //这个其实没什么用
        public bool IsDel { get; set; }

        public MessageType MessageType { get; protected set; }

        public DateTime CreateDate { get; set; }

        public string Id { get; set; }

        public override bool Equals(object obj)
        {
            var model = obj as MessageInfo;
            // Equality ignores IsRead, IsDel and CreateDate, so two instances with the same Id and
            // type count as one entry in sets and dictionaries.
            return model != null && Id == model.Id && MessageType == model.MessageType;
        }

        public override int GetHashCode()
        {
            return ((Id == null ? 0 : Id.GetHashCode()) * 397) ^ MessageType.GetHashCode();
        }

        #region 2个更新消息已读

        /// <summary>
        /// 消息内容是否已读变化（包含已删除处理）
        /// </summary>
        public event MessageIsReadChange MessageIsReadChange;
        public virtual void SetRead(bool IsRemoveCache, bool IsRemoveDb = true)
        {
            if (MessageIsReadChange != null)
            {
                if (!this.IsRead)
                {
                    // The event fires only for an unread message with a handler attached. IsRead
                    // becomes true either way, so later calls stay silent.
                    MessageIsReadChange(this, IsRemoveCache, IsRemoveDb);
                }
            }
            this.IsRead = true;
        }

        #endregion
    }
}
