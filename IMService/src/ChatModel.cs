/*
 * Defines the chat message model. ChatType gives the kind of conversation, with extra names that
 * map onto its two real values. ChatModel carries the sender, the receiver or group, the content
 * type and the text. The constructor fills in defaults, and Validate throws when a field required
 * for that chat type is empty.
 */
using Newtonsoft.Json;
using System;

namespace IMService.Model
{
    public enum ChatType
    {
        UNKNOW = 0,
        PUBLIC,
        PRIVATE,
        // The names the IM client uses: a group chat is PUBLIC, a one-to-one chat PRIVATE.
        GroupChat = PUBLIC,
        Group = PUBLIC,
        group = PUBLIC,
        FriendChat = PRIVATE,
        Mono = PRIVATE,
        Chat = PRIVATE
    }

    public class ChatModel : IMBaseModel
    {
        [JsonProperty("from")]
        public string from;
        
        [JsonProperty("to")]
        public string to;

        [JsonProperty("createTime")]
        public string createTime;

        [JsonProperty("msgType")]
        public ContentType msgType;

        [JsonProperty("chatType")]
        public ChatType chatType;

        [JsonProperty("groupId")]
        public string groupId;
        
        [JsonProperty("content")]
        public string content;
        
        /// <summary>
        /// The constructor leaves chatType at UNKNOW, so a caller must set it, or Validate throws
        /// after the other checks pass.
        /// </summary>
        public ChatModel() : base()
        {
            cmd = CmdType.Chat;
            msgType = ContentType.TEXT;
            chatType = ChatType.UNKNOW;
        }
        
        /// <summary>
        /// The checks run in a fixed order: sender, receiver for PRIVATE, content, group for
        /// PUBLIC, and then the chat type. A message with no content and no chat type therefore
        /// reports the content error first.
        /// </summary>
        public override void Validate()
        {
			if (String.IsNullOrEmpty(from))
            {
                 throw new Exception("消息发送方不可为空");
            }
            
            //私信
            if (chatType == ChatType.PRIVATE && String.IsNullOrEmpty(to))
            {
                 throw new Exception("消息接收方不可为空");
            }

            if (String.IsNullOrEmpty(content))
            {
                 throw new Exception("消息内容不可为空");
            }

            //群聊
            if (chatType == ChatType.PUBLIC && String.IsNullOrEmpty(groupId))
            {
                 throw new Exception("群聊时群组ID不可为空");
            }

            // The receiver and group checks only apply to PRIVATE and PUBLIC. This is the only
            // rejection for a message whose type was never set.
            if (chatType == ChatType.UNKNOW)
            {
                 throw new Exception("未设置消息类型");
            }
        }
    }
}
