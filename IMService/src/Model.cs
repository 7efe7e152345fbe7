/*
 * Group and user models shared by replies and notifications. IMUserModel holds a profile with its
 * friend lists and groups. IMGroupModel lists a group's users, and Friends nests users and further
 * Friends lists, so contacts form a tree.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IMService.Model
{
    public class IMGroupModel
    {
        [JsonProperty("groupId")]
        public string groupId;

        /// <summary>
        /// The field is called name but maps to the JSON key groupName.
        /// </summary>
        [JsonProperty("groupName")]
        public string name;

        [JsonProperty("avatar")]
        public string avatar;

        [JsonProperty("groupType")]
        public string groupType;

        [JsonProperty("levelType")]
        public string levelType;

        /// <summary>
        /// online is an integer, unlike the string status field on IMUserModel.
        /// </summary>
        [JsonProperty("online")]
        public int online;

        [JsonProperty("users")]
        public List<IMUserModel> users;
    }

    /// <summary>
    /// 好友消息体
    /// </summary>
    public class Friends
    {
        /// <summary>
        /// Friends also has a groupId, and its friends list holds more Friends, so each level can
        /// contain both users and sub-lists.
        /// </summary>
        [JsonProperty("groupId")]
        public string groupId;

        [JsonProperty("name")]
        public string name;

        /// <summary>
        /// 成员
        /// </summary>
        [JsonProperty("users")]
        public List<IMUserModel> users;

        /// <summary>
        /// 群组列表
        /// </summary>
        [JsonProperty("friends")]
        public List<Friends> friends;

    }

    public class IMUserModel
    {
        [JsonProperty("id")]
        public string id;

        [JsonProperty("nick")]
        public string nick;

        [JsonProperty("avatar")]
        public string avatar;

        [JsonProperty("status")]
        public string status;

        [JsonProperty("sign")]
        public string sign;

        [JsonProperty("terminal")]
        public string terminal;

        /// <summary>
        /// Each Friends entry can nest further, so code walking a user's friends must handle
        /// several levels.
        /// </summary>
        [JsonProperty("friends")]
        public List<Friends> friends;

        [JsonProperty("groups")]
        public List<IMGroupModel> groups;

        /// <summary>
        /// Here extras is a plain string, while group notifications use a GroupExtras object.
        /// </summary>
        [JsonProperty("extras")]
        public string extras;
    }
}
