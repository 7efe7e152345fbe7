/*
 * One row of a contact list, showing an icon and a display name. SetValue fills the row in and
 * wires clicks on the name and on the icon to OnContactsClick. ShowMessage swaps the icon for its
 * new-message image, and a click restores the normal image before raising the event. Hovering over
 * the control or any of its child controls highlights the row.
 */
using IMService.Model;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Talrilix.IM.UI
{
    public partial class ContactsControl : UserControl
    {
        public ContactsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 聊天窗口事件
        /// </summary>
        public event ContactsClickEventHandler OnContactsClick;

        /// <summary>
        /// 显示在控件上的昵称
        /// </summary>
        public string NikeName { get; private set; }

        /// <summary>
        /// 完整昵称
        /// </summary>
        public string FullNikeName { get; private set; }

        /// <summary>
        /// 聊天窗口格式
        /// </summary>
        public ChatType ChatViewType { get; private set; }

        /// <summary>
        /// 设置Contacts
        /// </summary>
        public void SetValue(string lblName, string chatUser, ChatType viewType)
        {
            ChatViewType = viewType;
            // FullNikeName keeps the whole input, while NikeName gets only the part before the
            // first "-&-"; for example, "Team-&-42" is shown as "Team".
            FullNikeName = lblName;
            //如果名称包括了 -&-
            if (lblName.Contains("-&-"))
            {
                var s = System.Text.RegularExpressions.Regex.Split(lblName, "-&-", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                NikeName = s[0];
            }
            else
            {
                NikeName = lblName;
            }
            //如果昵称超过10个字符则显示省略号
            if (NikeName.Length > 10)
            {
                // A name longer than 10 characters shows its first 10 characters plus "...", so a
                // 12-character name appears as 13 characters; a tooltip holds the untruncated
                // NikeName.
                llblName.Text = NikeName.Substring(0, 10) + "...";
                var tips = new ToolTip();
                tips.SetToolTip(llblName, NikeName);
            }
            else
            {
                llblName.Text = NikeName;
            }
            //逻辑处理
            llblName.Click += (object e, EventArgs ee) =>
            {
                // Resetting to the normal image clears the new-message icon set by ShowMessage;
                // ChatType values other than Chat and Group leave the image unchanged.
                switch (ChatViewType)
                {
                    case ChatType.Chat:
                        picChat.Image = Talrilix.IM.Properties.Resources.chat_user_normal;
                        break;
                    case ChatType.Group:
                        picChat.Image = Talrilix.IM.Properties.Resources.chat_group_normal;
                        break;
                }

                if (OnContactsClick != null)
                {
                    // The event passes the full input name, not the shortened NikeName, together
                    // with the chat user and the view type captured from this call.
                    OnContactsClick(lblName, chatUser, viewType);
                }
            };

            // Clicking the icon does the same as clicking the name.
            picChat.Click += (object e, EventArgs ee) =>
            {
                switch (ChatViewType)
                {
                    case ChatType.Chat:
                        picChat.Image = Talrilix.IM.Properties.Resources.chat_user_normal;
                        break;
                    case ChatType.Group:
                        picChat.Image = Talrilix.IM.Properties.Resources.chat_group_normal;
                        break;
                }

                if (OnContactsClick != null)
                {
                    OnContactsClick(lblName, chatUser, viewType);
                }
            };

            // Sets the starting icon to match the chat type, so the row has an icon before any
            // click.
            switch (ChatViewType)
            {
                case ChatType.Chat:
                    picChat.Image = Talrilix.IM.Properties.Resources.chat_user_normal;
                    break;
                case ChatType.Group:
                    picChat.Image = Talrilix.IM.Properties.Resources.chat_group_normal;
                    break;
            }

        }

        /// <summary>
        /// 收到新消息使用特效
        /// </summary>
        public void ShowMessage()
        {
            switch (ChatViewType)
            {
                case ChatType.Chat:
                    picChat.Image = Talrilix.IM.Properties.Resources.chat_user_ing;
                    break;
                case ChatType.Group:
                    picChat.Image = Talrilix.IM.Properties.Resources.chat_group_ing;
                    break;
            }
        }

        /// <summary>
        /// Wired to the panel, the icon, the name label and the control itself, so the highlight
        /// shows wherever the pointer enters the row.
        /// </summary>
        private void ContactsControl_MouseEnter(object sender, EventArgs e)
        {
            pnl_body.BackColor = Color.FromArgb(236, 237, 241);
            this.Cursor = Cursors.Hand;
        }

        private void ContactsControl_MouseLeave(object sender, EventArgs e)
        {
            pnl_body.BackColor = Color.White;
            this.Cursor = Cursors.Default;
        }
    }
}
