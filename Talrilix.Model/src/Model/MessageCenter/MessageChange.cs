/*
 * Result of a message check: IsChanged is true only when MessageQty is positive, and Messages
 * starts as an empty list.
 */
using System.Collections.Generic;

namespace Talrilix.Model.MessageCenter
{
    public class MessageChange
    {
        public MessageChange()
        {
            Messages = new List<MessageInfo>();
        }

        public int MessageQty { get; set; }

        public bool IsChanged => MessageQty > 0;

        public List<MessageInfo> Messages { get; set; }
    }
}
