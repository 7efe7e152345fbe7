/*
 * Plain data types for the contact list: groups (Group, with Code and Name) that hold their
 * members, plus enums for the contact kind, the send key and the connection state. None of them
 * has logic; they are filled and read by other code.
 */
using System.Collections.Generic;

namespace Talrilix.IM.Model
{
    /// <summary>
    /// 联系人分组：群（Ower为群ID与群名称）及其成员
    /// </summary>
    public class Contacts
    {
        /// <summary>
        /// The group this entry stands for; its Name becomes the top-level node text in
        /// GroupChatView.AddMembers.
        /// </summary>
        public Group Ower { get; set; }

        public ContactsType Type { get; set; }

        /// <summary>
        /// Members listed under Ower; AddMembers loops over it without a null check, so it must be
        /// set.
        /// </summary>
        public List<IMMember> MeMember { get; set; }
    }

    /// <summary>
    /// 群成员
    /// </summary>
    public class IMMember
    {
        public string UserName { get; set; }

        public string NickName { get; set; }

        public string Sign { get; set; }

        /// <summary>
        /// The member's group, kept on each member.
        /// </summary>
        public Group Group { get; set; }
    }

    /// <summary>
    /// Group is the only value, so every Contacts entry is a group.
    /// </summary>
    public enum ContactsType
    {
        Group
    }

    /// <summary>
    /// 发送方式
    /// </summary>
    public enum SentType
    {
        /// <summary>
        /// Enter发送
        /// </summary>
        Enter = 0,
        /// <summary>
        /// Ctrl+Enter发送
        /// </summary>
        CtrlEnter = 1
    }

    /// <summary>
    /// IM连接状态
    /// </summary>
    public enum ConnectState
    {
        /// <summary>
        /// Listed in order from no connection to connected.
        /// </summary>
        DisConnect,
        Connectting,
        Connected
    }
}

namespace Talrilix.IM
{
    /// <summary>
    /// 分组（群）
    /// </summary>
    public class Group
    {
        public string Code { get; set; }

        public string Name { get; set; }
    }
}
