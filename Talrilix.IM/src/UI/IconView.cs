/*
 * Hosts the app's tray icon in a hidden form and routes events between the messaging layer, the
 * main chat window and other processes. New messages from MessageCentre refresh IMMainView and
 * make the tray icon blink until a click or an all-read event resets it. A left click opens
 * IMMainView, or brings it back, on its own STA thread. WM_COPYDATA messages carry JSON that
 * either starts a group chat or adds user signatures. For groups, the request and reply handlers
 * set groupId, while a background JoinGroup thread polls that field and then sends the join
 * request for the listed users.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Talrilix.IM.Realization;
using Talrilix.IM.Model;
using IMService;
using IMService.Model;
using Newtonsoft.Json;
using IMService.Model.Notify;
using Talrilix.IM.Properties;
using IMService.Model.Http;
using IMService.GroupOperateAdapter;

namespace Talrilix.IM.UI
{
    public partial class IconView : Form
    {
        /// <summary>
        /// Lock object used only by the IsFlag property; it is static, so every IconView instance
        /// shares it.
        /// </summary>
        private static readonly object SynObject = new object();

        /// <summary>
        /// Set while a left click is opening the main view so that a second click returns early. It
        /// is cleared in the click's finally block, in ShowMainView and after Application.Run
        /// returns in ShowMain.
        /// </summary>
        private static bool lockObject = false;

        /// <summary>
        /// Standard Windows message id for WM_COPYDATA, which DefWndProc intercepts.
        /// </summary>
        private const int WM_COPYDATA = 74;

        /// <summary>
        /// Counts 100 ms polling steps in JoinGroup and is reset to 0 before each request. Despite
        /// its name, timeOutSecond is in milliseconds: JoinGroup divides it by 100, so 5000 allows
        /// 50 steps, about 5 seconds.
        /// </summary>
        private int clickTimes = 0;

        /// <summary>
        /// 超时时间
        /// </summary>
        private int timeOutSecond = 5000;
        /// <summary>
        /// Stays empty until a create or join reply, or an existing-group lookup, sets it;
        /// JoinGroup waits on this value.
        /// </summary>
        private string groupId = "";
        /// <summary>
        /// The most recent JoinGroup thread, kept so the next WM_COPYDATA request can wait for it
        /// to finish.
        /// </summary>
        private Thread joinThread;

        /// <summary>
        /// Drives the blinking. After a click or an all-read event it is stopped and replaced with
        /// a new instance, so the next message starts a fresh timer.
        /// </summary>
        private System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();

        /// <summary>
        /// Selects which icon the next tick shows; T_Tick flips it each time.
        /// </summary>
        private bool IsLight = true;

        private MessageCentre MessageCentre { get; set; }

        private IMMainView MainView { get; set; }

        private List<Contacts> Contacts { get; set; }

        /// <summary>
        /// True while the icon is blinking. Reads and writes go through SynObject.
        /// </summary>
        private bool IsFlag
        {
            get
            {
                lock (SynObject)
                {
                    return isFlag;
                }
            }
            set
            {
                lock (SynObject)
                {
                    isFlag = value;
                }
            }
        }

        private bool isFlag = false;

        /// <summary>
        /// Subscribes to the group events from IMInitialization and to MessageCentre's message
        /// event, and reads the join timeout from the ini file. When ExistType is 0 the tray icon
        /// gets no context menu, so the exit item is unreachable.
        /// </summary>
        internal IconView(MessageCentre messageCentre)
        {
            InitializeComponent();
            if (IMInitialization.Instance.ExistType == 0)
            {
                MyIcon.ContextMenuStrip = null;
            }
            else
            {
                MyIcon.ContextMenuStrip = rightBtnMenu;
            }
            
            Contacts = IMInitialization.Instance.GetContacts();
            IMInitialization.Instance.OnCreateGroupReply += new Talrilix.IM.CreateGroupEventHandler(Im_OnCreateGroupReply);
            IMInitialization.Instance.OnJoinGroupReply += new Talrilix.IM.JoinGroupEventHandler(Im_OnJoinGroupReply);
            IMInitialization.Instance.OnDropGroupNotify +=new Talrilix.IM.DropGroupNotifyEventHandler(OnDropGroupNotify);
            IMInitialization.Instance.OnMoveOutGroupNotify += new Talrilix.IM.MoveOutGroupNotifyEventHandler(OnMoveOutGroupNotify);

            MessageCentre = messageCentre;
            MessageCentre.OnRecevieMessage += new RecevieMessageEventHandler(MessageCentre_OnRecevieMessage);

            IniOperate iniOperate = new IniOperate();
            // A failed TryParse leaves timeOutSecond at 0, so the default of 5000 has to be set
            // again here.
            if(!int.TryParse(iniOperate.GetValue("TimeOut"),out timeOutSecond))
            {
                timeOutSecond = 5000;
            }

            // Messages that arrived before this subscription would raise no event, so the handler
            // is run once to show them and start blinking.
            if (messageCentre.IsFirstMsgArrEd)
            {
                MessageCentre_OnRecevieMessage();
            }

        }

        /// <summary>
        /// 人员移除系统群事件
        /// </summary>
        /// <param name="groupId"></param>
        private void OnMoveOutGroupNotify(string groupId)
        {
            // Find returns only the first entry whose From equals the group id, so only that entry
            // is removed. The main view is then redrawn from the current list.
            MessageDivide divide = MessageCentre.GetMessageDivides().Find((MessageDivide drive) =>
            {
                return drive.From == groupId;
            });
            if (divide != null)
            {
                MessageCentre.GetMessageDivides().Remove(divide);

            }
            if (MainView != null)
            {
                MainView.Show(MessageCentre);
            }

        }
        /// <summary>
        /// 系统群解散事件
        /// </summary>
        /// <param name="groupId"></param>
        private void OnDropGroupNotify(string groupId)
        {
            // Same steps as OnMoveOutGroupNotify: remove the matching entry, then redraw the main
            // view if it exists.
            MessageDivide divide= MessageCentre.GetMessageDivides().Find((MessageDivide drive) =>
                {
                    return drive.From==groupId;
                });
            if (divide != null)
            {
                MessageCentre.GetMessageDivides().Remove(divide);
                
            }
            if (MainView != null)
            {
                MainView.Show(MessageCentre);
            }
        }
        /// <summary>
        /// 加入群成功后，发送聊天内容
        /// </summary>
        /// <param name="msgModel"></param>
        void Im_OnJoinGroupReply(GroupNotifiesModel msgModel)
        {
            try
            {
                // Setting groupId here also ends a pending JoinGroup wait. The notice message is
                // then queued so the group appears in the chat list; any error is logged, not
                // thrown.
                groupId = msgModel.groupId;
                ChatModel chatMod = new ChatModel();
                chatMod.groupId = groupId;
                chatMod.msgType = ContentType.notice;
                chatMod.chatType = ChatType.group;
                chatMod.content = "加入了群聊";
                chatMod.from = IMInitialization.Instance.UserName;
                MessageCentre.Enqueue(chatMod);
            }
            catch(Exception ex)
            {
                IMInitialization.Instance.Logger.Logger("加群成功消息异常：" + ex.Message);
            }
        }
        /// <summary>
        /// 创建群成功后发起聊天
        /// </summary>
        /// <param name="msgModel"></param>
        void Im_OnCreateGroupReply(CreateGroupReplyModel msgModel)
        {
            try
            {
                // The id from the create reply is the value JoinGroup polls for before it sends
                // the member join.
                groupId = msgModel.group.groupId;

                ChatModel chatMod = new ChatModel();
                chatMod.groupId = groupId;
                chatMod.msgType = ContentType.notice;
                chatMod.chatType = ChatType.group;
                chatMod.content = "创建了群聊";
                chatMod.from = IMInitialization.Instance.UserName;
                MessageCentre.Enqueue(chatMod);
            }
            catch (Exception e)
            {
                IMInitialization.Instance.Logger.Logger("创建群成功后发起聊消息异常：" + e.Message);
            }
        }
        void MessageCentre_OnRecevieMessage()
        {
            // Events can arrive on other threads. Invoke runs the handler again on the form's
            // thread and blocks the caller until it finishes, so the timer is only touched there.
            if (this.InvokeRequired)
            {
                this.Invoke(new RecevieMessageEventHandler(MessageCentre_OnRecevieMessage));
            }
            else
            {
                //保证MainView的即时更新
                Thread t1 = new Thread(UpdateMain);
                t1.IsBackground = true;
                t1.SetApartmentState(ApartmentState.STA);
                t1.Start();
                //托盘图标闪烁提示新消息
                if (t == null || IsFlag == true)
                {
                    return;
                }
                t.Tick += new EventHandler(T_Tick);
                // At 300 ms per tick the icon swaps twice per 600 ms cycle.
                t.Interval = 300;
                t.Start();
                IsFlag = true;
            }

        }


        private void T_Tick(object sender, EventArgs e)
        {
            // If a resource is null, the current icon is kept, but IsLight still flips so the
            // alternation continues.
            if (IsLight)
            {
                if (Resources.IM_Logo_msg != null)
                {
                    MyIcon.Icon = Resources.IM_Logo_msg;
                }
                IsLight = false;
            }
            else
            {
                if (Resources.IM_Logo != null)
                {
                    MyIcon.Icon = Resources.IM_Logo;
                }
                IsLight = true;
            }
        }

        /// <summary>
        /// Minimizing hides the form, leaving only the tray icon.
        /// </summary>
        private void IconView_SizeChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                this.Hide();
                MyIcon.Visible = true;
            }

        }

        private void IconView_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void MyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Any mouse button stops the blinking and restores the normal icon. Only the left
                // button opens the main view; the finally block supplies a new timer for later
                // messages.
                t.Stop();
                t = null;
                IsFlag = false;
                MyIcon.Icon = Resources.IM_Logo;
                if (e.Button == MouseButtons.Left)
                {
                    if (lockObject)
                    {
                        return;
                    }
                    lockObject = true;
                    ShowMainView();
                }
            }
            catch (Exception ex)
            {
                IMInitialization.Instance.Logger.Logger("点击托盘图标启动程序失败：" + ex.Message);
            }
            finally
            {
                t=new System.Windows.Forms.Timer();
                lockObject =false;
            }
        } 

        private void ShowMainView()
        {
            // An already open IMMainView is restored and repositioned; otherwise a new one is
            // built and shown on its own thread. The position puts the window's right edge 30 px
            // from the working area's right edge and its top 35 px down: for a width of 1920 and a
            // window 300 wide, X is 1590.
            Form obj = OpenFormsHelper.FindOpenForm(typeof(IMMainView), "IMMainView");
            if (obj != null)//如果在已经打开窗体，就把窗体前置，跳出方法  
            {
                MainView = obj as IMMainView;
                MainView.WindowState = FormWindowState.Normal;
                MainView.Show(MessageCentre);
                // Its X only hides it; it is shown again on the thread that runs its loop.
                MainView.Invoke(new MethodInvoker(MainView.Show));
                MainView.Location = new Point(SystemInformation.WorkingArea.Width - MainView.Width - 30, 35);
                MainView.BringToFront();
                lockObject = false;
                return;
            }
            else
            {
                MainView = new IMMainView(Contacts);
                // Removing the handler before adding it leaves exactly one subscription on the new
                // view.
                MainView.OnChatAllRead -= new IMMainView.ChatAllReaded(MainView_OnChatAllRead);
                MainView.OnChatAllRead += new IMMainView.ChatAllReaded(MainView_OnChatAllRead);
                MainView.Location = new Point(SystemInformation.WorkingArea.Width - MainView.Width - 30, 35);
            }
            // The window runs its own message loop (not modal) on a separate STA thread, so the
            // tray icon and the other windows stay responsive.
            Thread t1 = new Thread(ShowMain);
            t1.IsBackground = true;
            t1.SetApartmentState(ApartmentState.STA);
            t1.Start();
            
        }


        /// <summary>
        /// Raised by the main view when all chats are read. It resets the blinking exactly as a
        /// click does but does not open anything.
        /// </summary>
        private void MainView_OnChatAllRead()
        {
            try
            {
                t.Stop();
                t = null;
                IsFlag = false;
                MyIcon.Icon = Resources.IM_Logo;
            }
            finally
            {
                t = new System.Windows.Forms.Timer();
            }
        }

        /// <summary>
        /// Runs on its own background thread, so exceptions are caught and logged here instead of
        /// leaving the thread.
        /// </summary>
        private void UpdateMain()
        {
            try
            {
                if (MainView != null)
                {
                    MainView.Show(MessageCentre);
                }
            }
            catch (Exception es)
            {
                IMInitialization.Instance.Logger.Logger("更新消息界面出错：" + es.Message);
            }
        }

        /// <summary>
        /// Application.Run blocks this thread until the main view's message loop ends, and only
        /// then is lockObject cleared.
        /// </summary>
        private void ShowMain()
        {
            try
            {
                MainView.ShowInTaskbar = true;
                MainView.Show(MessageCentre);
                Application.Run(MainView);
                lockObject = false;
            }
            catch (Exception ex)
            {
                IMInitialization.Instance.Logger.Logger("启动出错：" + ex.Message);
            }
        }
        private void MyIcon_MouseMove(object sender, MouseEventArgs e)
        {
            // Moving over the icon forces it visible again.
            MyIcon.Visible = true;
        }

        private void IconView_Load(object sender, EventArgs e)
        {
        }

        private void MyIcon_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void 退出ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // The icon is disposed first so it leaves the tray before IMInitialization.Exist runs.
            MyIcon.Dispose();
            IMInitialization.Exist();
        }
        /// <summary>
        /// Only WM_COPYDATA is handled here, and the WParam value picks the payload type. Every
        /// other message, and any WM_COPYDATA whose parsing throws outside the inner handlers, goes
        /// to the base implementation.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            if (m.Msg == WM_COPYDATA)
            {
                try
                {
                    COPYDATASTRUCT cos = new COPYDATASTRUCT();
                    // GetLParam marshals the structure that LParam points to, and lpData carries
                    // the JSON text.
                    cos = (COPYDATASTRUCT)m.GetLParam(cos.GetType());
                    string data = cos.lpData;
                    // WParam 8181 carries a JSON object that describes a group to open or create.
                    if (m.WParam.ToInt32() == 8181)
                    {

                        try
                        {
                            // Clearing groupId first matters because JoinGroup waits for it to
                            // become non-empty. A leftover id from an earlier request would make
                            // members join the wrong group, so that request's join ends first.
                            joinThread?.Join();
                            groupId = "";
                            this.clickTimes = 0;

                            // The payload may arrive with its closing brace missing or with
                            // trailing text. If it ends in a quote or line break, a brace is
                            // appended. Otherwise everything after the last brace is
                            // dropped, so "{...}x" becomes "{...}".
                            if (!data.EndsWith("}"))
                            {
                                if (data.EndsWith("\"") || data.EndsWith("\r") || data.EndsWith("\n"))
                                {
                                    data += "}";
                                }
                                else
                                {
                                    int index = data.LastIndexOf("}");
                                    if (index != -1)
                                    {
                                        data = data.Substring(0, index + 1);
                                    }
                                }
                            }
                            FileProtocolCreateGroupModel createGroupModel = JsonConvert.DeserializeObject<FileProtocolCreateGroupModel>(data);
                            // With no extras or an empty extendField1, a new group is always
                            // created. Otherwise the server is asked for a group with that
                            // extendField1, and the 30 is passed to Execute.
                            if (createGroupModel.extras == null || String.IsNullOrEmpty(createGroupModel.extras.extendField1))
                            {
                                CreateGroup(createGroupModel);//创建群
                            }
                            else
                            {
                                ResultResponse<GetGroupInfoResponse> response = IMHttpOperater.Execute<ResultResponse<GetGroupInfoResponse>>(new GetGroupInfoByParamRequest() { extendField1 = createGroupModel.extras.extendField1 }, 30);
                                // On a lookup error the method returns before any JoinGroup thread
                                // starts.
                                if (response.IsError)
                                {
                                    IMInitialization.Instance.Logger.Logger("查询协同群信息出错:" + response.ErrorMsg);

                                    return;
                                }
                                //已经存在该群
                                if (response.Result != null && response.Result.groupList.Count>0)
                                {
                                    IMGroupModel t = response.Result.groupList[0];
                                    groupId = t.groupId;

                                    IMInitialization.Instance.StartChat(t.name, t.groupId, ChatType.group);
                                }
                                else
                                {
                                    CreateGroup(createGroupModel);
                                }
                            }
                            // This runs after both the create path and the existing-group path.
                            // The thread is stored in joinThread so the next request can wait for
                            // it.
                            Thread t2 = joinThread = new Thread(JoinGroup);
                            t2.IsBackground = true;
                            t2.Start(createGroupModel.userIds);
                        }
                        catch (Exception ex)
                        {
                            IMInitialization.Instance.Logger.Logger("创建群失败：" + ex.Message);
                            IMInitialization.Instance.Logger.Logger(data);
                        }
                    }
                    else if (m.WParam.ToInt32() == 8282)
                    {
                        // WParam 8282 carries a JSON array of user signatures.
                        try
                        {
                            List<UserSignModel> userSigns;
                            // If the text ends in a brace or a line break, a closing bracket is
                            // appended; otherwise anything after the last bracket is cut, so
                            // "[{...}]xyz" becomes "[{...}]".
                            if (!data.EndsWith("]"))
                            {
                                if (data.EndsWith("}")||data.EndsWith("\r")||data.EndsWith("\n"))
                                {
                                    data += "]";
                                    IMInitialization.Instance.Logger.Logger(data);
                                }
                                else
                                {
                                    int index = data.LastIndexOf("]");
                                    if (index != -1)
                                    {
                                        data = data.Substring(0, index + 1);
                                    }
                                }
                            }

                            userSigns = JsonConvert.DeserializeObject<List<UserSignModel>>(data);
                            //将用户签名加入到用户签名列表
                            IMInitialization.Instance.AddUserSign(userSigns);
                            // The refresh runs synchronously on the window thread here, not on a
                            // new thread.
                            UpdateMain();
                        }
                        catch (Exception ex)
                        {
                            IMInitialization.Instance.Logger.Logger("用户签名异常：" + ex.Message);
                            IMInitialization.Instance.Logger.Logger(data);
                        }
                        
                    }
       
                }
                catch (Exception e)
                {
                    // After logging, the message is also passed to the base window procedure.
                    IMInitialization.Instance.Logger.Logger("WM_COPYDATA解析异常：" + e.Message);
                    base.DefWndProc(ref m);
                }
            }
            else
            {
                base.DefWndProc(ref m);
            }
        }

        /// <summary>
        /// Copies name, type, level and extras into a CreateGroupModel and sends it. The reply
        /// later arrives through OnCreateGroupReply, which sets groupId.
        /// </summary>
        public void CreateGroup(FileProtocolCreateGroupModel groupModel)
        {
            IMOperater.Send(new CreateGroupModel() { groupName = groupModel.groupName, groupType = groupModel.groupType, levelType=groupModel.levelType,extras=groupModel.extras });
        }

        /// <summary>
        /// Polls groupId every 100 ms until it is set or clickTimes reaches timeOutSecond / 100. It
        /// then splits the comma-separated ids and sends one join request; a null argument ends the
        /// thread at once.
        /// </summary>
        private void JoinGroup(object obj)
        {
            string userIds = (string)obj;
            if (userIds == null)
            {
                return;
            }
            while (String.IsNullOrEmpty(groupId) && clickTimes < timeOutSecond / 100)
            {
                Thread.Sleep(100);
                clickTimes++;
            }

            // The wait ended without an id, so the timeout is logged and nothing is sent.
            if (String.IsNullOrEmpty(groupId))
            {
                IMInitialization.Instance.Logger.Logger("创建群超时:群ID为空");
                return;
            }
                
            //加入群消息
            JoinGroupModel joinGroupModel = (JoinGroupModel)GroupOperateAdapter.GetGroupModel(GroupOperateType.JoinGroup);
            joinGroupModel.groupId = groupId;
            joinGroupModel.userIds = new List<string>();
            // Empty entries are skipped, so "a,,b," yields a and b. An empty string yields an
            // empty list, which is still sent.
            string[] users=userIds.Split(new char[]{','});
            foreach (string user in users)
            {
                if (String.IsNullOrEmpty(user))
                    continue;
                joinGroupModel.userIds.Add(user);
            }
            IMOperater.Send(joinGroupModel);
        }

        private void IconView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the form closes the IMOperater connection and removes the tray icon.
            IMOperater.Close();
            if (MyIcon != null)
            {
                MyIcon.Dispose();
            }
        } 

    }
}
