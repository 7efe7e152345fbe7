/*
 * Group chat window that adds a member tree on the right and resolves sender IDs to member
 * nicknames.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using IMService.Model;
using Talrilix.IM.Model;

namespace Talrilix.IM.UI
{
    /// <summary>
    /// 群聊窗口：右侧为分组的群成员（昵称与签名）
    /// </summary>
    public class GroupChatView : ChatView
    {
        private readonly TreeView tvMembers = new TreeView();
        private readonly Dictionary<string, string> nicks = new Dictionary<string, string>();

        public GroupChatView() : base(ChatType.GroupChat)
        {
            tvMembers.Dock = DockStyle.Right;
            tvMembers.Width = 170;
            // Added after the base controls, so it is docked first and spans the full window
            // height on the right.
            this.Controls.Add(tvMembers);
        }

        /// <summary>
        /// 显示群成员
        /// </summary>
        public void AddMembers(List<Contacts> members)
        {
            // Only the tree is cleared. The nicks map is added to or overwritten, so names from
            // earlier calls stay resolvable.
            tvMembers.Nodes.Clear();
            foreach (Contacts contacts in members)
            {
                TreeNode node = tvMembers.Nodes.Add(contacts.Ower.Name);
                foreach (IMMember member in contacts.MeMember)
                {
                    nicks[member.UserName] = member.NickName;
                    // Node key is the user name. The text is the nickname, with the signature in
                    // full-width brackets when present, for example "Tom（hi）".
                    node.Nodes.Add(member.UserName, string.IsNullOrEmpty(member.Sign) ? member.NickName : member.NickName + "（" + member.Sign + "）");
                }
            }
            tvMembers.ExpandAll();
        }

        protected override string NickOf(string userId)
        {
            string nick;
            // Unknown or null IDs are shown as the raw ID.
            return userId != null && nicks.TryGetValue(userId, out nick) ? nick : userId;
        }
    }
}
