/*
 * Base chat window: a read-only history box filled above a bottom input panel with a send button.
 * IncomingMessage marshals incoming messages to the UI thread and formats them through
 * AppendMessage. Outgoing text goes from the Enter key or the button to SendMessage, which builds
 * a ChatModel addressed by ChatUser and echoes it to the history only when IMOperater.Send reports
 * success. Font, colour, own user name and send key all come from IMInitialization.Instance. Show
 * must run before sending, because it sets ChatUser.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IMService;
using IMService.Model;
using Talrilix.IM.Model;
using Talrilix.IM.Realization;

namespace Talrilix.IM.UI
{
    /// <summary>
    /// 聊天窗口：消息记录、输入框与发送按钮（窗体名称为群ID或对方用户ID）；群聊、单聊窗口由此派生
    /// </summary>
    public class ChatView : Form
    {
        private readonly ChatType chatType;
        private readonly RichTextBox rtbHistory = new RichTextBox();
        private readonly RichTextBox rtbInput = new RichTextBox();

        /// <summary>
        /// 群ID或对方用户ID
        /// </summary>
        public string ChatUser { get; private set; }

        /// <summary>
        /// Protected so the window can only be created through the group or one-to-one subclasses,
        /// which fix chatType.
        /// </summary>
        protected ChatView(ChatType chatType)
        {
            this.chatType = chatType;
            rtbHistory.Dock = DockStyle.Fill;
            rtbHistory.ReadOnly = true;
            rtbHistory.BackColor = Color.White;
            rtbHistory.BorderStyle = BorderStyle.None;
            rtbInput.Dock = DockStyle.Fill;
            rtbInput.BorderStyle = BorderStyle.None;
            // The input box takes the configured chat font and colour once, at construction.
            rtbInput.Font = IMInitialization.Instance.ChatFont;
            rtbInput.ForeColor = IMInitialization.Instance.ChatColor;
            rtbInput.KeyDown += RtbInput_KeyDown;
            CommonButtonControl btnSend = new CommonButtonControl();
            btnSend.ButtonName = "发送";
            btnSend.Dock = DockStyle.Right;
            btnSend.OnButtonClick += SendMessage;
            Panel pnlInput = new Panel();
            pnlInput.Dock = DockStyle.Bottom;
            pnlInput.Height = 110;
            pnlInput.Padding = new Padding(0, 4, 0, 0);
            pnlInput.Controls.Add(rtbInput);
            pnlInput.Controls.Add(btnSend);
            // The history is added before the panel. Windows Forms docks later-added controls
            // first, so the panel takes the bottom 110 pixels and the history fills the rest.
            this.Controls.Add(rtbHistory);
            this.Controls.Add(pnlInput);
            this.Size = new Size(560, 480);
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// 显示聊天窗口
        /// </summary>
        public void Show(string chatUser, string nikeName, Form parent)
        {
            ChatUser = chatUser;
            this.Text = nikeName;
            if (parent != null)
            {
                // With a parent, the window is shown as owned by it.
                this.Show(parent);
            }
            else
            {
                this.Show();
            }
        }

        /// <summary>
        /// 显示收到的消息（可在非界面线程调用）
        /// </summary>
        public void IncomingMessage(IMMessage message)
        {
            // Network callbacks can arrive on other threads, so the call is re-posted to the UI
            // thread and the method returns until that posted call runs.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<IMMessage>(IncomingMessage), message);
                return;
            }
            // Messages from the logged-in user get the own nickname; any other sender goes through
            // NickOf, which subclasses can override.
            AppendMessage(message.From == IMInitialization.Instance.UserName ? OwnNick() : NickOf(message.From), message.CreateTime, message.Content, message.MsgType);
        }

        /// <summary>
        /// 发送方的昵称
        /// </summary>
        protected virtual string NickOf(string userId)
        {
            // One-to-one windows show the partner's name, taken from the window title set in Show.
            return this.Text;
        }

        private static string OwnNick()
        {
            string nickName = IMInitialization.Instance.NickName;
            // Only the part before the first "-&-" is shown; for example "Amy-&-x" shows as "Amy".
            // An empty nickname falls back to the user name.
            return string.IsNullOrEmpty(nickName) ? IMInitialization.Instance.UserName : Regex.Split(nickName, "-&-")[0];
        }

        private void RtbInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends only when the Ctrl state matches the setting. In Enter mode, plain Enter
            // sends and Ctrl+Enter does not. In CtrlEnter mode it is the reverse. Suppressing the
            // key press keeps the Enter from reaching the input box.
            if (e.KeyCode == Keys.Enter && e.Control == (IMInitialization.Instance.SentType == SentType.CtrlEnter))
            {
                e.SuppressKeyPress = true;
                SendMessage();
            }
        }

        private void SendMessage()
        {
            // Whitespace-only input is not sent.
            string content = rtbInput.Text.Trim();
            if (content.Length == 0)
            {
                return;
            }
            ChatModel chat = new ChatModel();
            chat.from = IMInitialization.Instance.UserName;
            chat.chatType = chatType;
            chat.content = content;
            chat.createTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Group messages carry the group ID; one-to-one messages carry the recipient in to.
            if (chatType == ChatType.GroupChat)
            {
                chat.groupId = ChatUser;
            }
            else
            {
                chat.to = ChatUser;
            }
            // On a failed send nothing is echoed and the text stays in the input box.
            if (IMOperater.Send(chat))
            {
                AppendMessage(OwnNick(), chat.createTime, content, chat.msgType);
                rtbInput.Clear();
            }
        }

        private void AppendMessage(string nick, string time, string content, ContentType msgType)
        {
            // Moving the selection to the end makes the following font and colour apply to the
            // text appended next.
            rtbHistory.SelectionStart = rtbHistory.TextLength;
            rtbHistory.SelectionFont = SystemFonts.DefaultFont;
            rtbHistory.SelectionColor = Color.Gray;
            // Notices are written as one gray line with no time and return before scrolling.
            if (msgType == ContentType.notice)
            {
                rtbHistory.AppendText(nick + " " + content + Environment.NewLine);
                return;
            }
            // Header line: nickname, two spaces and time in the default font, gray. The body
            // follows in the chat font and colour.
            rtbHistory.AppendText(nick + "  " + time + Environment.NewLine);
            rtbHistory.SelectionFont = IMInitialization.Instance.ChatFont;
            rtbHistory.SelectionColor = IMInitialization.Instance.ChatColor;
            rtbHistory.AppendText(content + Environment.NewLine);
            rtbHistory.ScrollToCaret();
        }
    }
}
