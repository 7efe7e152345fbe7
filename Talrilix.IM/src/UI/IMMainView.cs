/*
 * Shows the main IM window: a scrollable list of group chats and one-to-one chats, each drawn as a
 * ContactsControl in pnl_body, with the total in lblNum. Show moves the call to the UI thread and
 * runs ShowMain, which rebuilds the list from IMInitialization contacts and MessageCentre divides.
 * Clicking an entry opens a chat window and replays that chat's stored messages. Search filters
 * ControlList by nickname, and clicking picMsg restores the full list. Show must run before picMsg
 * or entry clicks, because both read the MessageCentre it stores.
 */
using Talrilix.IM.Model;
using Talrilix.IM.Properties;
using Talrilix.IM.Realization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IMService;
using IMService.Model.Http;
using ChatType = IMService.Model.ChatType;

namespace Talrilix.IM.UI
{
    internal partial class IMMainView : UIControls.BaseForm
    {
        /// <summary>
        /// Width of pnl_body, captured once in the constructor. Entries get ControlWidth - 4, or
        /// ControlWidth - 19 when a vertical scrollbar appears, so they fit beside it.
        /// </summary>
        private int ControlWidth { get; set; }
        /// <summary>
        /// Chat windows opened from this list, closed and cleared by both close handlers. A reused
        /// mono window is not added again because that path returns early.
        /// </summary>
        private List<Form> OpenFormList = new List<Form>();
        /// <summary>
        /// Every ContactsControl built by ShowMain. Search removes controls from pnl_body but keeps
        /// them here, so each search filters the full set.
        /// </summary>
        private List<Control> ControlList = new List<Control>();

        public IMMainView(List<Contacts> contacts)
        {
            // Must run first, since later lines read pnl_body.Width and set the labels it creates.
            this.InitializeComponent();
            this.Contacts = contacts;
            this.SetMaxVisible(false);
            this.SetMenuVisible(false);
            IsMsgChecked = true;
            ControlWidth = pnl_body.Width;

            // NickName must hold both parts joined by "-&-", because strs[1] is read
            // unconditionally; "Alice-&-Sales" gives nick "Alice" and depart "Sales".
            string[] strs = Regex.Split(IMInitialization.Instance.NickName, "-&-", RegexOptions.IgnoreCase);
            var nick = strs[0];
            var depart = strs[1];
            // Names over 8 characters are cut with a tooltip holding the full text: "Christopher"
            // shows as "Christop...". Departments are cut at 10.
            if (!string.IsNullOrEmpty(nick) && nick.Length > 8)
            {
                lblUserName.Text = nick.Substring(0, 8) + "...";
                ToolTip toolTip = new ToolTip();
                toolTip.SetToolTip(lblUserName, nick);
            }
            else
            {
                lblUserName.Text = nick;
            }

            if (!string.IsNullOrEmpty(depart) && depart.Length > 10)
            {
                lblDepartName.Text = depart.Substring(0, 10) + "...";
                ToolTip toolTip = new ToolTip();
                toolTip.SetToolTip(lblDepartName, depart);
            }
            else
            {
                lblDepartName.Text = depart;
            }

            txtSearch.OnButtonClick += TxtSearch_OnButtonClick;

            // Form height is the working-area height minus 35. For a 1040 px working area, the
            // form is 1005 and the body is 1005 - 164 - 30 = 811.
            this.Height = SystemInformation.WorkingArea.Height - 35;
            pnl_body.Height = Height - panel_top.Height - pnl_bottom.Height;
        }

        /// <summary>
        /// Leaves message mode and keeps the ControlList entries whose NikeName contains the
        /// trimmed text. The match is case-sensitive, and empty text matches every entry.
        /// </summary>
        private void TxtSearch_OnButtonClick()
        {
            IsMsgChecked = false;
            picMsg.Image = Resources.msg_normal;
            List<Control> ll = new List<Control>();
            foreach (Control c in ControlList)
            {
                if (c is ContactsControl && (c as ContactsControl).NikeName.Contains(txtSearch.Text.Trim()))
                {
                    ll.Add(c);
                }
            }
            // Matches are restacked from y = 3 at 38 px steps, whatever spacing ShowMain gave
            // them.
            pnl_body.Controls.Clear();
            int x = 2;
            int y = 3;
            foreach (Control c in ll)
            {
                pnl_body.Controls.Add(c);
                c.Location = new Point(x, y);
                y += 38;
            }
            lblNum.Text = ll.Count.ToString();
            // Narrows the entries only when the scrollbar shows, so it can be checked only after
            // all controls are placed.
            if (Win32Helper.IsVerticalScrollBarVisible(pnl_body))
            {
                for (int i = 0; i < pnl_body.Controls.Count; i++)
                {
                    pnl_body.Controls[i].Width = ControlWidth - 19;
                }
            }
        }

        public List<Contacts> Contacts { get; set; }
        /// <summary>
        /// Checks the IMMembers cache first, then asks the server. On error it returns the userID
        /// itself, or "" when that is null. Only replies with a "nick" key are cached, so other IDs
        /// are requested again on each rebuild.
        /// </summary>
        private string GetUserNickName(string userID)
        {
            string nick = userID ?? "";
            IMMember user = IMMembers.Find(imm => imm.UserName == userID);
            if (user != null)
            {
                nick = user.NickName;
                return nick;
            }

            ResultResponse<Dictionary<string, string>> ret = IMHttpOperater.Execute(new GetIMUserInfoRequest { userID = userID }, 30);
            if (ret.IsError)
            {
                return nick;
            }
            Dictionary<string, string> result = ret.Result;
            if (result.ContainsKey("nick"))
            {
                nick = result["nick"].ToString();
                user = new IMMember();
                user.UserName = userID;
                user.NickName = nick;
                IMMembers.Add(user);
            }
            return nick;
        }

        /// <summary>
        /// Closes every tracked chat window, then hides this form instead of closing it, so a later
        /// Show can reuse it.
        /// </summary>
        private void IMMainView_OnFormClose(Form form)
        {
            foreach (var f in OpenFormList)
            {
                if (f != null)
                {
                    f.Close();
                }
            }
            OpenFormList.Clear();
            form.Hide();
        }

        public delegate void ChatViewShow(object obj);
        private MessageCentre MessageCentre { get; set; }
        /// <summary>
        /// Invoke blocks until ShowMain finishes on the UI thread, so callers on other threads see
        /// the list already rebuilt.
        /// </summary>
        public void Show(MessageCentre messageCentre)
        {
            if (InvokeRequired)
            {
                Invoke(new ChatViewShow(ShowMain), messageCentre);
                return;
            }
            ShowMain(messageCentre);
        }
        /// <summary>
        /// Nickname cache filled only by GetUserNickName.
        /// </summary>
        public List<IMMember> IMMembers = new List<IMMember>();
        private void ShowMain(object obj)
        {
            IMInitialization.Instance.Logger.Logger("IM主界面启动", null);
            try
            {

                // Both lists are cleared first so repeated calls from Show or picMsg don't
                // duplicate entries.
                ControlList.Clear();
                pnl_body.Controls.Clear();
                this.MessageCentre = obj as MessageCentre;
                List<MessageDivide> mds = MessageCentre.GetMessageDivides();
                // Groups are stacked first at 38 px steps, then mono entries at 35 px steps
                // continue from the same y. num counts groups plus mono divides.
                int x = 2, y = 3;
                int num = 0;
                // Reloads contacts here, replacing the list passed to the constructor.
                Contacts = IMInitialization.Instance.GetContacts();
                if (Contacts != null)
                {
                    num += Contacts.Count;
                    foreach (Contacts c in Contacts)
                    {
                        ContactsControl cc = new ContactsControl();
                        string chatUser = c.Ower.Code;
                        cc.SetValue(c.Ower.Name, chatUser, ChatType.Group);
                        cc.OnContactsClick += Control_OnContactsClick;
                        cc.Width = ControlWidth - 4;
                        // A marker is shown when MessageCentre holds messages for this chat code.
                        if (MessageCentre.MessageCount(chatUser) > 0)
                        {
                            cc.ShowMessage();
                        }
                        pnl_body.Controls.Add(cc);
                        ControlList.Add(cc);
                        cc.Location = new Point(x, y);
                        y += 38;
                    }
                }

                foreach (MessageDivide md in mds)
                {
                    // Only Mono divides become entries here; groups come from the contacts list
                    // above.
                    if (md.ViewType == ChatType.Mono)
                    {
                        num++;
                        ContactsControl cc = new ContactsControl();
                        cc.SetValue(GetUserNickName(md.NikeName), md.From, ChatType.Mono);
                        cc.OnContactsClick += Control_OnContactsClick;
                        cc.Width = ControlWidth - 4;
                        if (MessageCentre.MessageCount(md.From) > 0)
                        {
                            cc.ShowMessage();
                        }
                        pnl_body.Controls.Add(cc);
                        ControlList.Add(cc);
                        cc.Location = new Point(x, y);
                        y += 35;
                    }
                }
                lblNum.Text = num.ToString();
                if (Win32Helper.IsVerticalScrollBarVisible(pnl_body))
                {
                    for (int i = 0; i < pnl_body.Controls.Count; i++)
                    {
                        pnl_body.Controls[i].Width = ControlWidth - 19;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is only logged, so the list may be left partly built.
                IMInitialization.Instance.Logger.Logger("IM主界面启动失败", ex);
            }
        }

        public delegate void ChatAllReaded();
        public event ChatAllReaded OnChatAllRead;
        /// <summary>
        /// A group click always closes any open window for that chat and builds a new one. A mono
        /// click reuses an open window and returns before OnChatAllRead.
        /// </summary>
        public void Control_OnContactsClick(string nikeName, string chatUser, ChatType viewType)
        {
            IMInitialization.Instance.Logger.Logger(string.Format("点击联系人,别名{0},用户名{1}", nikeName, chatUser), null);
            try
            {
                switch (viewType)
                {
                    case ChatType.Group:
                        {
                            Form openedForm = OpenFormsHelper.FindOpenForm(typeof(GroupChatView), chatUser);
                            if (openedForm != null)
                            {
                                openedForm.Close();
                            }
                            GroupChatView groupChatView = new GroupChatView();
                            groupChatView.Name = chatUser;
                            groupChatView.Text = nikeName;
                            groupChatView.Show(chatUser, nikeName, null);
                            OpenFormList.Add(groupChatView);
                            var group = IMInitialization.Instance.GetContact(chatUser);
                            if (group != null && group.MeMember != null)
                            {
                                List<Contacts> list = new List<Contacts>();
                                // Members are split into two sections: those whose Group.Name is
                                // "Leader" go first, and all others go second.
                                list.Add(new Contacts() { Ower = new Group() { Name = "群主" }, MeMember = new List<IMMember>() });
                                list.Add(new Contacts() { Ower = new Group() { Name = "群成员" }, MeMember = new List<IMMember>() });
                                foreach (var item in group.MeMember)
                                {
                                    if (item.Group.Name == "Leader")
                                        list[0].MeMember.Add(item);
                                    else
                                        list[1].MeMember.Add(item);
                                }
                                groupChatView.AddMembers(list);
                            }

                            // Replays MessageCentre's messages for this chat into the new window.
                            var messages = MessageCentre.GetMessages(chatUser);
                            foreach (IMMessage im in messages)
                            {
                                groupChatView.IncomingMessage(im);
                            }
                            break;
                        }
                    case ChatType.Mono:
                        {
                            Form openedForm = OpenFormsHelper.FindOpenForm(typeof(MonoChatView), chatUser);
                            if (openedForm != null)
                            {
                                // A minimized window is restored to Normal; other window states
                                // are left as they are.
                                openedForm.WindowState = openedForm.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : openedForm.WindowState;
                                openedForm.BringToFront();
                                return;
                            }
                            MonoChatView monoChatView = new MonoChatView();
                            OpenFormList.Add(monoChatView);
                            monoChatView.Name = chatUser;
                            monoChatView.Text = nikeName;
                            monoChatView.Show(chatUser, nikeName, null);

                            var messages = MessageCentre.GetMessages(chatUser);
                            foreach (IMMessage im in messages)
                            {
                                monoChatView.IncomingMessage(im);
                            }
                            break;
                        }
                }
                // Raised only after a new window has been filled with messages.
                if (OnChatAllRead != null)
                {
                    OnChatAllRead();
                }
            }
            catch (Exception ex)
            {
                IMInitialization.Instance.Logger.Logger(string.Format("点击联系人,别名{0},用户名{1},失败", nikeName, chatUser), ex);
            }
        }

        /// <summary>
        /// Chooses between the pressed and normal images when the mouse leaves picMsg.
        /// </summary>
        private bool IsMsgChecked { get; set; }
        /// <summary>
        /// Returns to message mode: clears the search, reloads contacts and rebuilds the full list
        /// from the stored MessageCentre.
        /// </summary>
        private void picMsg_Click(object sender, EventArgs e)
        {
            IsMsgChecked = true;
            txtSearch.Clear();
            picMsg.Image = Resources.msg_press;
            Contacts = IMInitialization.Instance.GetContacts();
            ShowMain(this.MessageCentre);
        }

        private void picMsg_MouseEnter(object sender, EventArgs e)
        {
            picMsg.Image = Resources.msg_hover;
            picMsg.Cursor = Cursors.Hand;
        }

        private void picMsg_MouseLeave(object sender, EventArgs e)
        {
            // Hover swaps in the hover image; leaving restores the image for the current mode.
            if (IsMsgChecked)
            {
                picMsg.Image = Resources.msg_press;
                picMsg.Cursor = Cursors.Default;
            }
            else
            {
                picMsg.Image = Resources.msg_normal;
                picMsg.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same cleanup as OnFormClose, for when the form is really closed rather than hidden.
        /// </summary>
        private void IMMainView_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (var f in OpenFormList)
            {
                if (f != null)
                {
                    f.Close();
                }
            }
            OpenFormList.Clear();
        }
    }
}
