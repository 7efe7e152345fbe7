/*
 * Defines the envelopes for group, broadcast and membership notifications. Each envelope pairs a
 * CmdType command with a data body. GroupNotifyModel describes one user, and GroupNotifiesModel
 * describes several. The notification delegates take these bodies: join requests, exits and
 * dissolutions receive GroupNotifyModel, while group-wide join and exit broadcasts receive
 * GroupNotifiesModel.
 */
using IMService.Model;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IMService.Model.Notify
{ 
    /// <summary>
    /// 创建群组通知
    /// </summary>
    public class IMGroupNotifyModel
    {
        [JsonProperty("command")]
        public CmdType command;

        [JsonProperty("data")]
        public GroupNotifyModel data;
    }

    /// <summary>
    /// This envelope has the same shape as IMGroupNotifyModel. The GroupNotifyModel body matches
    /// the MoveOutGroupMessage delegate.
    /// </summary>
    public class IMMoveOutGroupNotify
    {
        [JsonProperty("command")]
        public CmdType command;

        [JsonProperty("data")]
        public GroupNotifyModel data;
    }

    /// <summary>
    /// Broadcast envelope whose data is a BroadcastModel rather than a group body.
    /// </summary>
    public class IMBroadcastModel
    {
        [JsonProperty("command")]
        public CmdType command;

        [JsonProperty("data")]
        public BroadcastModel data;
    }

    /// <summary>
    /// Broadcast body with an id, title, content and a creation time kept as a string.
    /// </summary>
    public class BroadcastModel
    {
        [JsonProperty("id")]
        public string id;

        [JsonProperty("title")]
        public string title;

        [JsonProperty("content")]
        public string content;

        [JsonProperty("createTime")]
        public string createTime;
    }


    /// <summary>
    /// 退出群组通知对象
    /// </summary>
    public class IMExitGroupNotifyModel
    {
        /// <summary>
        /// Exit envelope whose data is a GroupNotifiesModel, which can hold several users at once.
        /// </summary>
        [JsonProperty("command")]
        public CmdType command;

        [JsonProperty("data")]
        public GroupNotifiesModel data;
    }
    /// <summary>
    /// 加入群组通知对象
    /// </summary>
    public class IMJoinGroupNotifyModel
    {
        /// <summary>
        /// Join envelope with the same GroupNotifiesModel body. The JoinGroupNotifyMessage delegate
        /// receives this body.
        /// </summary>
        [JsonProperty("command")]
        public CmdType command;

        [JsonProperty("data")]
        public GroupNotifiesModel data;
    }

    /// <summary>
    /// 群组通知消息体
    /// </summary>
    public class GroupNotifyModel
    {
        /// <summary>
        /// 群组ID
        /// </summary>
        [JsonProperty("groupId")]
        public string groupId;

        /// <summary>
        /// 群名称
        /// </summary>
        [JsonProperty("groupName")]
        public string groupName;

        /// <summary>
        /// 用户信息
        /// </summary>
        [JsonProperty("user")]
        public IMUserModel user;

        /// <summary>
        /// 审核ID
        /// </summary>
        [JsonProperty("auditId")]
        public string auditId;

        /// <summary>
        /// This is the same GroupExtras type that CreateGroupModel sends, so extendField1 can be
        /// read back from group notifications.
        /// </summary>
        [JsonProperty("extras")]
        public GroupExtras extras;

    }

    /// <summary>
    /// 群组数组通知消息体
    /// </summary>
    public class GroupNotifiesModel
    {
        /// <summary>
        /// 群组ID
        /// </summary>
        [JsonProperty("groupId")]
        public string groupId;

        /// <summary>
        /// 群名称
        /// </summary>
        [JsonProperty("groupName")]
        public string groupName;

        /// <summary>
        /// 用户信息
        /// </summary>
        [JsonProperty("users")]
        public List<IMUserModel> users;

        /// <summary>
        /// 审核ID
        /// </summary>
        [JsonProperty("auditId")]
        public string auditId;

        /// <summary>
        /// The same extras object appears in the multi-user body.
        /// </summary>
        [JsonProperty("extras")]
        public GroupExtras extras;

    }


    /// <summary>
    /// Join-request envelope. Its GroupNotifyModel carries the requesting user and auditId,
    /// matching JoinGroupReqNotifyMessage.
    /// </summary>
    public class IMJoinGroupRequestModel
    {
        [JsonProperty("command")]
        public CmdType command;

        [JsonProperty("data")]
        public GroupNotifyModel data;
    }

    /// <summary>
    /// Join-response envelope. Unlike the request, its data is a full IMGroupModel, matching
    /// JoinGroupRespNotifyMessage.
    /// </summary>
    public class IMJoinGroupResponseModel
    {
        [JsonProperty("command")]
        public CmdType command;

        [JsonProperty("data")]
        public IMGroupModel data;
    }
}
