using System;
using System.Collections.Generic;
using System.Linq;
using Talrilix.IM.Interface;
using Talrilix.IM.Model;
using Talrilix.IM.UI;
using System.Windows.Forms;
using System.IO;
using IMService.Model.Notify;
using ChatViewType = IMService.Model.ChatType;
using System.Threading;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Talrilix.IM.Realization
{
    /// <summary>
    /// 单例
    /// </summary>
    public class IMInitialization
    {
        #region  需要注册的回调接口

        /// <summary>
        /// 需要传入回调函数，登陆鉴权失败回调
        /// </summary>
        public event LoginAuthErrorEventHandler OnLoginAuthError;
        /// <summary>
        /// 聊天字体设置回调
        /// </summary>
        public event ChatFontChangeEventHandler OnChatFontChange;
        /// <summary>
        /// 聊天字体颜色设置回调
        /// </summary>
        public event ChatColoreChangeEventHandler OnChatColoreChange;
        /// <summary>
        /// 用户重复登录回调
        /// </summary>
        public static event LogOutEventHandler OnExistProcess;
        /// <summary>
        /// 建群结果回调
        /// </summary>
        public event CreateGroupEventHandler OnCreateGroupReply;
        /// <summary>
        /// 加群结果回调
        /// </summary>
        public event JoinGroupEventHandler OnJoinGroupReply;
        /// <summary>
        /// 加群会员身份、组织架构、应用系统审核回调
        /// </summary>
        public event JoinGroupReqEventHandler OnJoinGroupReqNotify;
        /// <summary>
        /// 加群会员身份、组织架构、应用系统协同通知回调
        /// </summary>
        public event JoinGroupRespNotifyEventHandler OnJoinGroupRespNotify;
        /// <summary>
        /// 解散群通知回调
        /// </summary>
        public event DropGroupNotifyEventHandler OnDropGroupNotify;
        /// <summary>
        /// 移除群聊通知回调
        /// </summary>
        public event MoveOutGroupNotifyEventHandler OnMoveOutGroupNotify;

        #endregion

        #region 定义API导出函数,查找已经存在的窗体
        /// <summary>
        /// 在用户管理界面中进行引用，实现对此函数的引用
        /// </summary>
        /// <param name="lpClassName"></param>
        /// <param name="lpWindowName"></param>
        /// <returns></returns>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName,
           string lpWindowName);
        #endregion

        #region 初始化参数
        /// <summary>
        /// Filled only by XmppCon_OnLogin. Every group handler and ApprovalJoinGroup read
        /// loginModel.user, so they depend on a successful login having happened first; before
        /// that, the try/catch handlers only log the resulting exception.
        /// </summary>
        private IMService.Model.LoginReply loginModel = null;
        /// <summary>
        /// Replaced on each successful GetContacts call and stays null until the first one.
        /// </summary>
        public List<Model.Contacts> Contacts = null;
        /// <summary>
        /// 同步等待时间(毫秒)
        /// </summary>
        private int timeOutSecond = 5000;
        /// <summary>
        /// 群ID
        /// </summary>
        private string groupId = "";
        /// <summary>
        /// 建群回复返回的群ID
        /// </summary>
        private string createdGroupId = "";
        /// <summary>
        /// 建群回复信号
        /// </summary>
        private readonly ManualResetEvent createGroupEvent = new ManualResetEvent(false);
        /// <summary>
        /// Background thread started for the most recent create-group request.
        /// CreateGroupOrUpdateChat joins it before starting a new one, so only one thread at a time
        /// waits on createGroupEvent and reads createdGroupId.
        /// </summary>
        private Thread joinThread;

        /// <summary>
        /// Maps a user ID to that user's sign text. AddUserSign writes it and GetContact reads it
        /// while building group members. Nothing here locks it.
        /// </summary>
        public Dictionary<string, string> userSignDic = new Dictionary<string, string>();

        /// <summary>
        /// 发送方式
        /// </summary>
        private string sentType;
        /// <summary>
        /// 发送方式
        /// </summary>
        public SentType SentType
        {
            // The ini store is read only while the cached string is empty. After the first read,
            // or after a set, the cached value is used.
            get
            {
                // An empty cache means neither the ini store nor the setter has supplied a value
                // yet.
                if (string.IsNullOrEmpty(this.sentType))
                {
                    IniOperate iniOperate = new IniOperate();
                    // The value is stored under the "SentType" key as the enum's integer, written
                    // by the setter below.
                    this.sentType = iniOperate.GetValue("SentType");
                    if (string.IsNullOrEmpty(this.sentType))
                    {
                        // A missing key falls back to "0", so the getter returns (SentType)0.
                        this.sentType = "0";
                    }
                }
                // Example: the ini store holds "1", so "1" is cached and the getter returns
                // (SentType)1. A non-numeric stored value makes int.Parse throw FormatException
                // from this getter.
                return (SentType)int.Parse(this.sentType);
            }
            set
            {
                // Caching the integer text means the next get skips the ini read and parses this
                // same string.
                this.sentType = ((int)value).ToString();
                IniOperate iniOperate = new IniOperate();
                // Persisted immediately, so the choice survives a restart and is picked up by the
                // getter of a new process.
                iniOperate.InsertValue("SentType", this.sentType);
            }
        }
        /// <summary>
        /// 老用户登录标记(0新用户  1老用户)
        /// </summary>
        public int ExistType = 0;
        /// <summary>
        /// 聊天窗口 字体
        /// </summary>
        private Font chatFont = null;
        /// <summary>
        /// 聊天窗口 字体
        /// </summary>
        public Font ChatFont
        {
            // The font is loaded from the ini store once, on the first get while chatFont is null.
            // Later gets return the cached Font object.
            get
            {
                if (chatFont == null)
                {
                    IniOperate fileOpration = new IniOperate();
                    string fontStr = fileOpration.GetValue("font");
                    // The system default is assigned before parsing, so a missing or empty "font"
                    // value leaves the default in place.
                    chatFont = SystemFonts.DefaultFont;
                    if (!string.IsNullOrEmpty(fontStr))
                    {
                        //将字符串转换为字体Font
                        try
                        {
                            // ConvertFromInvariantString is the counterpart of
                            // ConvertToInvariantString in the setter, so a stored value
                            // round-trips regardless of the current culture.
                            chatFont = new FontConverter().ConvertFromInvariantString(fontStr) as Font;
                        }
                        catch (Exception)
                        {
                            // A stored string the converter cannot parse is ignored, and the
                            // system default font is used.
                            chatFont = SystemFonts.DefaultFont;
                        }
                    }
                }
                return chatFont;
            }
            // The setter caches the new font first, then persists it, then notifies subscribers,
            // so a handler that reads ChatFont sees the new value.
            set
            {
                this.chatFont = value;
                IniOperate fileOpration = new IniOperate();
                //将字体Font转换为字符串
                string fontStr = new FontConverter().ConvertToInvariantString(value);
                // Stored under the "font" key that the getter reads.
                fileOpration.InsertValue("font", fontStr);
                // Raised only when someone has subscribed to OnChatFontChange.
                if (this.OnChatFontChange != null)
                {
                    OnChatFontChange(this.chatFont);
                }
            }
        }
        /// <summary>
        /// 聊天窗口 字体 颜色
        /// </summary>
        private Color chatColor = Color.Empty;
        /// <summary>
        /// Color.Empty serves as the "not yet loaded" marker. Setting ChatColor to Color.Empty
        /// therefore makes the next get reload from the ini store.
        /// </summary>
        public Color ChatColor
        {
            get
            {
                // The ini store is read only while the cache still holds the Color.Empty marker.
                if (chatColor == Color.Empty)
                {
                    IniOperate fileOpration = new IniOperate();
                    string colorStr = fileOpration.GetValue("color");
                    // Black is the fallback when the "color" key is missing or not an integer.
                    chatColor = Color.Black;
                    if (!string.IsNullOrEmpty(colorStr))
                    {
                        //将字符串转换为颜色Color
                        int argb;
                        // Example: a stored "-16777216" parses to 0xFF000000, and FromArgb turns
                        // that into opaque black.
                        if (int.TryParse(colorStr, out argb))
                        {
                            chatColor = Color.FromArgb(argb);
                        }
                    }
                }
                return chatColor;
            }
            set
            {
                // Cached before persisting and notifying, so OnChatColoreChange handlers read the
                // new colour.
                this.chatColor = value;
                //将颜色Color转换为字符串
                string colorStr = value.ToArgb().ToString();
                IniOperate fileOpration = new IniOperate();
                // The colour is saved as the decimal text of its ARGB integer, the same form the
                // getter's int.TryParse expects.
                fileOpration.InsertValue("color", colorStr);
                if (this.OnChatColoreChange != null)
                {
                    OnChatColoreChange(this.chatColor);
                }
            }
        }

        #endregion
        /// <summary>
        /// Log folder under the application's startup directory; the private constructor creates it
        /// if missing.
        /// </summary>
        public readonly string LogPath = System.Windows.Forms.Application.StartupPath + "\\IM\\Log";
        /// <summary>
        /// IM日志接口
        /// </summary>
        public ILogger Logger
        {
            get
            {
                // Every call returns MyLog.Instance; this class keeps no logger state of its own.
                return MyLog.Instance;
            }
        }
        /// <summary>
        /// 注册IM
        /// XMPP连接
        /// http请求
        /// </summary>
        public void Initialization(string userName, string password, string serverDomin, string nickName = null, int serverPort = 5222, int serverHttpPort = 8282, int type = 0)
        {
            Logger.Logger("开始登陆IM");
            Logger.Logger(string.Format("登陆用户{0}，服务域名{1},端口号{2},用户别名{3}", userName, serverDomin, serverPort, nickName));
            try
            {
                // The state is set before taking the lock. During the connect it reads
                // Connectting, and the catch below resets it to DisConnect if anything throws.
                this.ConnectState = ConnectState.Connectting;
                // SynObject is the same lock used by Instance, ConnectState and MessageCentre.
                // Monitor locks are reentrant, so setting ConnectState inside this block does not
                // deadlock.
                lock (SynObject)
                {
                    // An open form named "IconView" means a login has already reached the
                    // tray-icon stage. In that case this call subscribes nothing and takes the
                    // exit path below. Each call that passes this check adds every handler again
                    // with +=.
                    if (OpenFormsHelper.FindOpenForm(typeof(UI.IconView), "IconView") == null)
                    {
                        //初始化与用户名相关的属性
                        this.ExistType = type;
                        // These values are kept mainly so XmppCon_OnError can log which user,
                        // domain and port the failure belongs to.
                        this.UserName = userName;
                        this.Password = password;
                        this.ServiceDomin = serverDomin;
                        this.NickName = nickName;
                        this.ServerPort = serverPort;
                        InitServerInfo serverInfo = new InitServerInfo();
                        serverInfo.serverDomin = serverDomin;
                        serverInfo.serverPort = serverPort;
                        serverInfo.serverHttpPort = serverHttpPort;
                        serverInfo.userName = userName;
                        serverInfo.password = password;
                        //启用连接监听和握手
                        IMService.IMOperater.OnLoginReply += new IMService.LoginMessage(XmppCon_OnLogin);
                        //启用错误监听
                        IMService.IMOperater.OnErrorMessage += new IMService.ErrorMessage(XmppCon_OnError);
                        //收到的文字消息
                        IMService.IMOperater.OnChatReply += new IMService.ChatReplyMessage(ChatReplyMessage);
                        IMService.IMOperater.OnChatMessage += new IMService.ChatMessage(XmppCon_OnMessage);
                        //监听加群通知
                        IMService.IMOperater.OnJoinGroupNotify += new IMService.JoinGroupNotifyMessage(OnJoinGroupNotifyFun);
                        //监听建群回复
                        IMService.IMOperater.OnCreatGroupReplyMessage += new IMService.CreatGroupReplyMessage(OnCreatGroupReplyMessageFun);
                        //监听加群会员身份、组织架构、应用系统审核请求及回复
                        IMService.IMOperater.OnJoinGroupReqNotify += new IMService.JoinGroupReqNotifyMessage(OnJoinGroupReqNotifyFun);
                        //监听加群会员身份、组织架构、应用系统协同通知
                        IMService.IMOperater.OnJoinGroupRespNotify += new IMService.JoinGroupRespNotifyMessage(OnJoinGroupRespNotifyFun);
                        //监听解散群通知
                        IMService.IMOperater.OnDissolutionGroupNotifyMessage += new IMService.DissolutionGroupNotifyMessage(OnDissolutionGroupNotifyMessage);
                        //监听移出群通知
                        IMService.IMOperater.OnMoveOutGroupNotify += new IMService.MoveOutGroupMessage(OnMoveOutGroupNotifyFun);

                        //参数初始化，连接TCP，认证/登录
                        IMService.IMOperater.InitIM(serverInfo.serverDomin, serverInfo.serverPort);
                        // Runs synchronously on the caller's thread. It may block for up to nine
                        // 200 ms sleeps (about 1.8 s) while waiting for the connection.
                        this.Init(serverInfo);

                        //初始化基础配置执行超时时间
                        IniOperate iniOperate = new IniOperate();
                        // TimeOut is in milliseconds and is used as the WaitOne limit in
                        // JoinGroup. A failed TryParse sets the out value to 0, hence the reset.
                        // Example: an ini value of "3000" lets JoinGroup wait 3 s; "abc" gives
                        // 5000.
                        if (!int.TryParse(iniOperate.GetValue("TimeOut"), out timeOutSecond))
                        {
                            timeOutSecond = 5000;
                        }
                    }
                    else
                    {
                        // Duplicate-login path: nothing is connected, and subscribers to the
                        // static OnExistProcess event are asked to exit.
                        Logger.Logger("聊天窗口已经存在,退出登录！");
                        if (OnExistProcess != null)
                        {
                            // OnExistProcess is static, so subscribers registered on any path,
                            // including the static Exist method, receive this call.
                            OnExistProcess();
                        }
                        // Returning here skips the success log below, because the whole call was
                        // treated as a repeat.
                        return;
                    }
                }
                // Logged whenever Init returns. Init catches its own failures, including the
                // connection timeout, so this line is reached even when the login was never sent.
                Logger.Logger("IM注册成功");
            }
            catch (Exception ex)
            {
                // Any exception in setup or InitIM ends up here. The state is reset before
                // rethrowing so callers do not see Connectting left behind.
                Logger.Logger("IM注册失败");
                this.ConnectState = ConnectState.DisConnect;
                // The exception is rethrown so the caller of Initialization learns of the failure.
                throw ex;
            }
        }

        /// <summary>
        /// 移除群聊通知
        /// </summary>
        /// <param name="msgModel">群通知</param>
        private void OnMoveOutGroupNotifyFun(GroupNotifyModel msgModel)
        {
            // Clean-up runs in a fixed order: local group list first, then the open window, then
            // the public event. Subscribers therefore see a state where the group is already gone.
            try
            {
                //从本地tree上删除群
                var delGroup = this.loginModel.user.groups.Find(group => group.groupId == msgModel.groupId);
                if (delGroup != null)
                {
                    this.loginModel.user.groups.Remove(delGroup);
                }
                //删除掉聊天界面
                this.CloseFormByGroupID(msgModel.groupId);
                if (this.OnMoveOutGroupNotify != null)
                {
                    // Subscribers receive only the group ID, not the whole notification.
                    OnMoveOutGroupNotify(msgModel.groupId);
                }
            }
            catch (Exception e)
            {
                // Also catches the NullReferenceException raised when this notification arrives
                // before loginModel is set.
                Logger.Logger("IM移出群数据异常：" + e.Message);
            }
        }
        /// <summary>
        /// 解散群通知
        /// </summary>
        /// <param name="msgModel">群通知model</param>
        private void OnDissolutionGroupNotifyMessage(GroupNotifyModel msgModel)
        {
            // Same clean-up sequence as the move-out handler, but it raises OnDropGroupNotify
            // instead.
            try
            {
                //群通过ID查找群，删除群
                var delGroup = this.loginModel.user.groups.Find(group => group.groupId == msgModel.groupId);
                if (delGroup != null)
                {
                    // Removes the group so a later GetContacts no longer lists it.
                    this.loginModel.user.groups.Remove(delGroup);
                }
                //删除掉聊天界面
                this.CloseFormByGroupID(msgModel.groupId);
                if (OnDropGroupNotify != null)
                {
                    OnDropGroupNotify(msgModel.groupId);
                }
            }
            catch (Exception e)
            {
                Logger.Logger("IM解散群删除群数据异常：" + e.Message);
            }
        }
        /// <summary>
        /// 关闭聊天窗口by 群组ID
        /// </summary>
        /// <param name="groupId">群ID</param>
        private void CloseFormByGroupID(string groupId)
        {
            // Only GroupChatView windows are searched, so a one-to-one window whose name happens
            // to equal a group ID is left open.
            Form chatForm = OpenFormsHelper.FindOpenForm(typeof(GroupChatView), groupId);
            if (chatForm != null)
            {
                // Closing the form is this method's only effect; a missing window is simply
                // ignored.
                chatForm.Close();
            }
        }
        /// <summary>
        /// 加群会员身份、组织架构、应用系统协同通知
        /// </summary>
        /// <param name="msgModel"></param>
        private void OnJoinGroupRespNotifyFun(IMService.Model.IMGroupModel msgModel)
        {
            // Forwards the service notification unchanged; it is not applied to the local group
            // list.
            if (this.OnJoinGroupRespNotify != null)
            {
                OnJoinGroupRespNotify(msgModel);
            }
        }
        
        /// <summary>
        /// 加群会员身份、组织架构、应用系统审核通知
        /// </summary>
        /// <param name="msgModel"></param>
        private void OnJoinGroupReqNotifyFun(GroupNotifyModel msgModel)
        {
            // Forwards the approval request so a UI can later answer it through ApprovalJoinGroup.
            if (this.OnJoinGroupReqNotify != null)
            {
                OnJoinGroupReqNotify(msgModel);
            }
        }

        
        /// <summary>
        /// 创建群或修改用户列表--协同
        /// </summary>
        /// <param name="groupModel"></param>
        public void CreateGroupOrUpdateChat(FileProtocolCreateGroupModel groupModel)
        {
            //如果群不存在则创建 如果是群,判断是否相同 不相同修改为与群列表一样
            //组建协同IM
            IMService.Model.Http.ResultResponse<IMService.Model.Http.GetGroupInfoResponse> queryResult = IMService.IMHttpOperater.Execute<IMService.Model.Http.ResultResponse<IMService.Model.Http.GetGroupInfoResponse>>(new IMService.Model.Http.GetGroupInfoByParamRequest()
            {
                extendField1 = groupModel.extras.extendField1//协同业务ID
            }, 30);
            // The lookup is by extendField1, the cooperative business ID. On an HTTP error nothing
            // is created or changed.
            if (queryResult.IsError)
            {
                Logger.Logger("查询协同群信息出错:" + queryResult.ErrorMsg);
                return;
            }
            // Cleared here and set again from the lookup result or from the create-group reply.
            groupId = "";
            // No matching group means a new one must be created. The members are then added
            // asynchronously once the server reply supplies the new group ID.
            if (queryResult.Result == null || queryResult.Result.groupList.Count <= 0)//不存在，创建群
            {
                // Waits for the previous request's join thread to finish, so that thread cannot
                // pick up the group ID meant for this request.
                joinThread?.Join();//上一个建群请求的加群先结束
                // Both the ID and the signal are cleared before the create command is sent. A
                // reply that arrives quickly therefore sets a fresh event and is not lost, and an
                // old ID cannot be reused.
                createdGroupId = "";
                createGroupEvent.Reset();
                // Sends the create command without waiting for it. The comma-separated userIds go
                // to a new background JoinGroup thread, and the method returns right away.
                CreateGroup(groupModel);
                (joinThread = new Thread(JoinGroup) { IsBackground = true }).Start(groupModel.userIds);
                return;
            }
            //存在，修改用户
            groupId = queryResult.Result.groupList[0].groupId;
            // The existing group is the first match; its current members are fetched over HTTP to
            // compare them with the wanted list.
            IMService.Model.Http.GetGroupUserResponse users = IMService.IMHttpOperater.Execute<IMService.Model.Http.ResultResponse<IMService.Model.Http.GetGroupUserResponse>>(new IMService.Model.Http.GetGroupUserInfoRequest() { groupId = groupId }, 30).Result;
            List<IMService.Model.Http.GroupUserModel> oleUserList = null;
            // An empty or missing member list stops the update, so no exit or join commands are
            // sent.
            if (users != null && users.imUserList != null && users.imUserList.Count > 0)
            {//获取群下的用户列表
                oleUserList = users.imUserList;
            }
            else//查询失败
            {
                Logger.Logger("修改协同信息，查询协同群信息出错:" + queryResult.ErrorMsg);
                return;
            }
            //找到要删除的用户
            List<string> exitIds = new List<string>();
            foreach (IMService.Model.Http.GroupUserModel oleUser in oleUserList)
            {
                // A member is removed only if it is missing from userIds and its type is not "0"
                // (owner). Example: userIds "a,b" with members a(type 1), c(type 1) and d(type 0)
                // removes only c.
                if (Array.IndexOf(groupModel.userIds.Split(','), oleUser.id) == -1 && oleUser.type != "0")//没有找到,且不为群老大，执行删除操作
                {
                    exitIds.Add(oleUser.id);
                }
            }
            // All removals go out in one ExitGroupModel command, and only if at least one member
            // is being removed.
            if (exitIds.Count > 0)//删除用户
            {
                IMService.IMOperater.Send(new IMService.Model.ExitGroupModel()
                {
                    groupId = groupId,
                    userIds = exitIds
                });
            }
            //添加用户
            List<string> newUserList = new List<string>();
            // Continuing the example: from "a,b," the entry a is already a member and the trailing
            // empty entry is skipped, so only b is added.
            string[] newUsers = groupModel.userIds.Split(',');
            foreach (string id in newUsers)
            {
                // Empty entries, as produced by a trailing or doubled comma, are skipped.
                if (!string.IsNullOrEmpty(id)
                    && oleUserList.Find(i => i.id == id) == null
                    )//不为空，且群用户列表没有包括该用户
                {
                    newUserList.Add(id);
                }
            }
            // No join command is sent when everyone in userIds is already a member.
            if (newUserList.Count > 0)
            {
                // The join command object comes from GroupOperateAdapter for the JoinGroup type
                // and is cast, then filled with the group and the new IDs.
                IMService.Model.JoinGroupModel joinGroup = (IMService.Model.JoinGroupModel)IMService.GroupOperateAdapter.GroupOperateAdapter.GetGroupModel(IMService.Model.GroupOperateType.JoinGroup);
                joinGroup.groupId = groupId;
                joinGroup.userIds = newUserList;
                IMService.IMOperater.Send(joinGroup);
            }
        }
        /// <summary>
        /// 删除群--协同
        /// </summary>
        /// <param name="cooperateId"></param>
        public void DropGroup(string cooperateId)
        {
            //组建协同IM
            IMService.Model.Http.ResultResponse<IMService.Model.Http.GetGroupInfoResponse> queryResult = IMService.IMHttpOperater.Execute<IMService.Model.Http.ResultResponse<IMService.Model.Http.GetGroupInfoResponse>>(new IMService.Model.Http.GetGroupInfoByParamRequest()
            {
                extendField1 = cooperateId//协同业务ID
            }, 30);
            // Only the first group matching the business ID is dropped.
            if (queryResult.IsError)
            {
                Logger.Logger("删除协同群聊失败，查询协同群信息出错:" + queryResult.ErrorMsg);
                return;
            }
            // A missing group is logged and nothing is sent.
            if (queryResult.Result == null || queryResult.Result.groupList.Count <= 0)//不存在
            {
                Logger.Logger("删除协同群聊失败：查询协同群信息为空");
                return;
            }
            IMService.Model.IMGroupModel queryGroup = (IMService.Model.IMGroupModel)queryResult.Result.groupList[0];
            // Only the drop command is sent here. The local list and any open window change only
            // when OnDissolutionGroupNotifyMessage handles the dissolution notification.
            IMService.IMOperater.Send(new IMService.Model.DropGroupModel()
            {
                groupId = queryGroup.groupId
            });
        }

        
        /// <summary>
        /// 执行打开一个协同群聊--协同
        /// </summary>
        /// <param name="cooperateId"></param>
        /// <param name="parent">窗口父级元素</param>
        /// <returns>true为成功</returns>
        public bool StartGroupChat(string cooperateId, Form parent)
        {
            // Looks up the group by business ID over HTTP and returns false when the lookup fails
            // or finds nothing. On success it opens or focuses the window and returns true.
            IMService.Model.Http.ResultResponse<IMService.Model.Http.GetGroupInfoResponse> queryResult = IMService.IMHttpOperater.Execute<IMService.Model.Http.ResultResponse<IMService.Model.Http.GetGroupInfoResponse>>(new IMService.Model.Http.GetGroupInfoByParamRequest()
            {
                extendField1 = cooperateId//协同业务ID
            }, 30);
            if (queryResult.IsError)
            {
                Logger.Logger("打开协同群聊失败，查询协同群信息出错:" + queryResult.ErrorMsg);
                return false;
            }
            if (queryResult.Result == null || queryResult.Result.groupList.Count <= 0)//不存在
            {
                Logger.Logger("打开协同群聊失败：查询协同群信息为空");
                return false;
            }
            IMService.Model.IMGroupModel queryGroup = (IMService.Model.IMGroupModel)queryResult.Result.groupList[0];
            // The shared groupId field is overwritten with the opened group's ID.
            this.groupId = queryGroup.groupId;
            // The window title uses the server-side group name, and the window is named by group
            // ID.
            this.StartChat(queryGroup.name, queryGroup.groupId, IMService.Model.ChatType.GroupChat, parent);
            return true;
        }
        /// <summary>
        /// 创建群--协同
        /// </summary>
        private void CreateGroup(FileProtocolCreateGroupModel groupModel)
        {
            // Sending is fire-and-forget. The new group's ID arrives only through
            // OnCreatGroupReplyMessageFun, which the waiting JoinGroup thread depends on.
            IMService.IMOperater.Send(new IMService.Model.CreateGroupModel()
            {
                groupName = groupModel.groupName,//群名称
                groupType = groupModel.groupType,//1大群2小群
                levelType = groupModel.levelType,//级别为0申诉级，1公开级，2工作级
                extras = groupModel.extras//扩展字段
            });
        }
        /// <summary>
        /// 加入群--协同
        /// 等待建群回复返回群ID后，将用户加入该群
        /// </summary>
        /// <param name="obj">以逗号分隔的用户IDS</param>
        private void JoinGroup(object obj)
        {
            // Runs on joinThread; obj is the comma-separated userIds passed to Thread.Start.
            string userIds = (string)obj;
            if (userIds == null)
            {
                return;
            }
            // The WaitOne result is ignored. Whether the wait succeeded is decided only by whether
            // the reply handler filled createdGroupId before the timeout.
            createGroupEvent.WaitOne(timeOutSecond);
            string newGroupId = createdGroupId;
            // After a timeout, or if the reply handler failed before setting the ID, the users are
            // not added.
            if (string.IsNullOrEmpty(newGroupId))
            {
                Logger.Logger("创建群超时:群ID为空");
                return;
            }
            IMService.Model.JoinGroupModel joinGroup = (IMService.Model.JoinGroupModel)IMService.GroupOperateAdapter.GroupOperateAdapter.GetGroupModel(IMService.Model.GroupOperateType.JoinGroup);
            joinGroup.groupId = newGroupId;//关联群ID
            joinGroup.userIds = new List<string>();//需要加入的群用户IDS
            // Example: "a,,b" adds a and b and skips the empty entry between them.
            foreach (string userId in userIds.Split(','))
            {
                if (!string.IsNullOrEmpty(userId))
                {
                    joinGroup.userIds.Add(userId);
                }
            }
            IMService.IMOperater.Send(joinGroup);
        }
  
        /// <summary>
        /// 加群--协同
        /// </summary>
        /// <param name="userID"></param>
        public void JoinGroup(string cooperateId,string userID)
        {
            // Adds one user to the cooperative group found by business ID; if the lookup fails or
            // finds nothing, the method just logs and returns.
            IMService.Model.Http.ResultResponse<IMService.Model.Http.GetGroupInfoResponse> queryResult = IMService.IMHttpOperater.Execute<IMService.Model.Http.ResultResponse<IMService.Model.Http.GetGroupInfoResponse>>(new IMService.Model.Http.GetGroupInfoByParamRequest()
            {
                extendField1 = cooperateId//协同业务ID
            }, 30);
            if (queryResult.IsError)
            {
                Logger.Logger("加入协同群聊失败，查询协同群信息出错:" + queryResult.ErrorMsg);
                return ;
            }
            if (queryResult.Result == null || queryResult.Result.groupList.Count <= 0)//不存在
            {
                Logger.Logger("加入协同群聊失败：查询协同群信息为空");
                return ;
            }
            // This local groupId hides the field of the same name, so the shared field is left
            // unchanged.
            string groupId = queryResult.Result.groupList[0].groupId;
            IMService.Model.JoinGroupModel joinGroup = (IMService.Model.JoinGroupModel)IMService.GroupOperateAdapter.GroupOperateAdapter.GetGroupModel(IMService.Model.GroupOperateType.JoinGroup);
            joinGroup.groupId = groupId;//关联群ID
            joinGroup.userIds = new List<string>();//需要加入的群用户IDS
            joinGroup.userIds.Add(userID);
            IMService.IMOperater.Send(joinGroup);
        }

        /// <summary>
        /// result is "yes" or "no" and is passed through as is. The method always returns true,
        /// because it only sends the answer and does not wait for the server.
        /// </summary>
        public bool ApprovalJoinGroup(IMService.Model.Notify.GroupNotifyModel model, string result)
        {
            //同意或不同意加群 result yes 或 no
            IMService.IMOperater.Send(new IMService.Model.ApprovalJoinGroupModel()
            {
                groupId = model.groupId,
                result = result,
                userId = this.loginModel.user.id,
                auditId = model.auditId
            });
            // Only an exact "yes" adds the group locally; any other string is sent but causes no
            // local change.
            if (result == "yes")//同意加群,添加群到本地tree
            {
                IMService.Model.Notify.GroupNotifiesModel model2 = new IMService.Model.Notify.GroupNotifiesModel();
                model2.groupId = model.groupId;
                model2.groupName = model.groupName;
                // Reuses the join-notification handler, which skips groups already in the list. A
                // later server join notice for the same group therefore does not add it or raise
                // OnJoinGroupReply again.
                OnJoinGroupNotifyFun(model2);//添加群到本地tree
            }
            return true;
        }

        /// <summary>
        /// 加群通知 无论服务端验证失败与否均收到此通知
        /// </summary>
        /// <param name="msgModel">服务端通知均为以下格式</param>
        private void OnJoinGroupNotifyFun(IMService.Model.Notify.GroupNotifiesModel msgModel)
        {
            // The notification arrives whether or not the server accepted the join. The duplicate
            // check below is what keeps a group from being added or announced twice.
            try
            {
                //本地loginModel中添加群,通过查找实现验证失败不添加到Tree上
                if (this.loginModel.user.groups.Find(group => group.groupId == msgModel.groupId) == null)
                {
                    IMService.Model.IMGroupModel getGroupModel = new IMService.Model.IMGroupModel();
                    getGroupModel.groupId = msgModel.groupId;
                    getGroupModel.name = msgModel.groupName;
                    // Only the ID and name are known from the notification; no members are stored
                    // here.
                    this.loginModel.user.groups.Add(getGroupModel);
                    if (this.OnJoinGroupReply != null)
                    {
                        // Raised only when the group was newly added, so repeated notices for one
                        // group raise the event once.
                        OnJoinGroupReply(msgModel);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Logger("解析加群通知异常:" + e.Message);
            }
        }

        /// <summary>
        /// 建群回复
        /// </summary>
        /// <param name="msgModel">建群回复</param>
        private void OnCreatGroupReplyMessageFun(IMService.Model.CreateGroupReplyModel msgModel)
        {
            // Adds the created group locally and publishes its ID, then raises OnCreateGroupReply.
            try
            {
                IMService.Model.IMGroupModel getGroupModel=new IMService.Model.IMGroupModel();
                getGroupModel.groupId = msgModel.group.groupId;
                getGroupModel.name = msgModel.group.name;
                // No duplicate check here, unlike the join handler; each reply appends a new
                // entry.
                this.loginModel.user.groups.Add(getGroupModel);
                this.groupId = msgModel.group.groupId;
                // createdGroupId must be written before Set, so the JoinGroup thread that wakes up
                // reads the new ID and not an empty one.
                this.createdGroupId = msgModel.group.groupId;
                // Releases the JoinGroup thread waiting for this request. If anything above
                // throws, this line is never reached and the thread waits out its timeout.
                createGroupEvent.Set();
                //添加群从本地tree
                if (this.OnCreateGroupReply != null)
                {
                    OnCreateGroupReply(msgModel);
                }

            }
            catch (Exception e)
            {
                Logger.Logger("建群消息解析异常：" + e.Message);
            }
        }

        /// <summary>
        /// 参数初始化，连接TCP，认证/登录
        /// </summary>
        /// <param name="obj"></param>
        private void Init(object obj)
        {
            // Called directly from Initialization with its InitServerInfo. It takes object, which
            // matches a thread-start signature.
            try
            {
                InitServerInfo serverInfo = (InitServerInfo)obj;
                IMService.Model.LoginModel loginInfo = new IMService.Model.LoginModel();
                loginInfo.loginName = serverInfo.userName;
                loginInfo.password = serverInfo.password;
                //等待，等Initialization连接tcp成功 此处会卡2s
                int total = 10;
                // Polls Connected at most nine times, sleeping 200 ms after each miss, before
                // giving up (about 1.8 s in total).
                while (!IMService.IMOperater.Connected)
                {
                    total--;
                    if (total <= 0)
                    {
                        break;
                    }
                    Thread.Sleep(200);
                }
                // Still not connected after polling: the login is never sent and the
                // OnExistProcess subscribers are asked to exit.
                if (!IMService.IMOperater.Connected)
                {
                    Logger.Logger("初始化连接超时，退出登录！");
                    if (OnExistProcess != null)
                    {
                        OnExistProcess();
                    }
                    return;
                }
                Logger.Logger("初始化连接成功，开始登录用户");
                //认证/登录
                IMService.IMOperater.Send(loginInfo);
                Logger.Logger("初始化HTTP");
                IMService.IMHttpOperater.InitHttp("http://" + serverInfo.serverDomin + ":" + serverInfo.serverHttpPort + "/api", serverInfo.userName, serverInfo.password);
            }
            catch (Exception e)
            {
                Logger.Logger("初始化聊天异常:" + e.Message);
            }
        }

        /// <summary>
        /// 获取联系人
        /// </summary>
        /// <returns></returns>
        internal List<Model.Contacts> GetContacts()
        {
            // Returns one group-type contact per group in loginModel, each with an empty member
            // list. Members are fetched only per group, by GetContact.
            List<Model.Contacts> contacts = new List<Contacts>();
            try
            {
                //加载已登陆时保存的群
                foreach (IMService.Model.IMGroupModel group in this.loginModel.user.groups)
                {
                    Model.Contacts contact = new Contacts();
                    contact.MeMember = new List<IMMember>();
                    contact.Type = ContactsType.Group;
                    contact.Ower = new Group();
                    contact.Ower.Code = group.groupId;//群ID
                    contact.Ower.Name = group.name;//群名称
                    contact.MeMember = new List<IMMember>();
                    contacts.Add(contact);
                }
                // Cached only after all groups are converted. If an exception occurs, the partial
                // list is returned but Contacts is left as it was.
                this.Contacts = contacts;
            }
            catch (Exception e)
            {
                Console.WriteLine("解析异常：" + e.Message);
                Logger.Logger("解析联系人异常：" + e.Message);
            }
            return contacts;
        }
        /// <summary>
        /// 获取联系人
        /// </summary>
        /// <returns></returns>
        internal Model.Contacts GetContact(string code)
        {
            try
            {
                // Builds the contact from the group code alone; the name is left unset because
                // callers already know it.
                Model.Contacts contact = new Contacts();
                contact.MeMember = new List<IMMember>();
                contact.Type = ContactsType.Group;
                contact.Ower = new Group();
                contact.Ower.Code = code;//群ID
                contact.MeMember = new List<IMMember>();
                // Fetches the group's members over HTTP on every call; nothing is cached.
                IMService.Model.Http.ResultResponse<IMService.Model.Http.GetGroupUserResponse> result = IMService.IMHttpOperater.Execute<IMService.Model.Http.ResultResponse<IMService.Model.Http.GetGroupUserResponse>>(new IMService.Model.Http.GetGroupUserInfoRequest()
                {
                    groupId = code
                }, 30);
                IMService.Model.Http.GetGroupUserResponse groupUserResponse = result.Result;
                // If the member list is missing or empty, a contact with no members is returned.
                // null is returned only when an exception is thrown.
                if (groupUserResponse != null && groupUserResponse.imUserList != null && groupUserResponse.imUserList.Count > 0)
                {
                    foreach (IMService.Model.Http.GroupUserModel group in groupUserResponse.imUserList)
                    {
                        Model.IMMember member = new IMMember();
                        member.UserName = group.id;
                        member.NickName = group.nick;
                        // The sign is added only for users already registered through AddUserSign.
                        if (userSignDic.ContainsKey(group.id))
                        {
                            member.Sign = userSignDic[group.id].ToString();
                        }
                        //IM平台群中人员的type属性要求：
                        //1，发起协同流程的人是群主（type=0）
                        //2，组织架构，参与人员和上报人员是群成员（type=1）
                        //3，不需要设置第二个群成员，群成员只有一种类型type=1（图标配置文件信号配置到不同的成员组）

                        if (group.type == "0")
                        {
                            //如果给成员为群主，则设置名称为Leader
                            member.Group = new Group();
                            member.Group.Name = "Leader";
                        }else{
                            //否则为普通群成员，设置名称为Common
                            member.Group = new Group();
                            member.Group.Name = "Common";
                        }
                        contact.MeMember.Add(member);
                    }
                }
                // Also reached after an empty member query, in which case the contact's member
                // list is empty.
                return contact;
            }
            catch (Exception e)
            {
                Logger.Logger("查询群成员异常：" + e.Message);
                return null;
            }
        }

        public void AddUserSign(List<UI.UserSignModel> signModels)
        {
            // Inserts or overwrites each entry. When the list repeats an ID, the last entry wins.
            foreach (UI.UserSignModel sign in signModels)
            {
                if (userSignDic.ContainsKey(sign.id))
                {
                    userSignDic[sign.id] = sign.sign;
                }
                else
                {
                    userSignDic.Add(sign.id, sign.sign);
                }
            }
        }

        /// <summary>
        /// Created lazily by Instance; the constructor is private, so Instance is the only way to
        /// get an object.
        /// </summary>
        private static IMInitialization instance = null;
        /// <summary>
        /// One lock shared by Instance, ConnectState, Initialization and MessageCentre.
        /// </summary>
        private static readonly object SynObject = new object();
        /// <summary>
        /// 构建单例
        /// </summary>
        private IMInitialization()
        {
            // Makes sure the log folder exists before anything is logged.
            if (!Directory.Exists(this.LogPath))
            {
                Directory.CreateDirectory(this.LogPath);
            }
        }
        /// <summary>
        /// 登陆用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 登陆密码
        /// </summary>
        private string Password { get; set; }
        /// <summary>
        /// 服务域名
        /// </summary>
        private string ServiceDomin { get; set; }
        /// <summary>
        /// 用户别名
        /// </summary>
        public string NickName { get; set; }
        /// <summary>
        /// 服务端口
        /// </summary>
        private int ServerPort { get; set; }
        /// <summary>
        /// 单例获取对象
        /// </summary>
        public static IMInitialization Instance
        {
            // Double-checked: the lock is taken only while no instance exists, and the second
            // check stops two threads from both constructing one.
            get
            {
                if (instance == null)
                {
                    lock (SynObject)
                    {
                        if (instance == null)
                        {
                            instance = new IMInitialization();
                        }
                    }
                }
                return instance;
            }
        }
        /// <summary>
        /// IM目前链接状态
        /// </summary>
        private ConnectState connectState;
        /// <summary>
        /// Reads and writes take SynObject, so a caller sees the value set by the connect, login or
        /// error path on another thread.
        /// </summary>
        public ConnectState ConnectState
        {
            get
            {
                lock (SynObject)
                {
                    return this.connectState;
                }
            }
            set
            {
                lock (SynObject)
                {
                    this.connectState = value;
                }
            }
        }

        /// <summary>
        /// 聊天的响应
        /// </summary>
        /// <param name="msgModel"></param>
        private void ChatReplyMessage(IMService.Model.ChatReplyModel msgModel)
        {
            // The chat reply's msg text goes only to the console.
            Console.WriteLine("聊天响应:" + msgModel.msg);
        }
        /// <summary>
        /// 连接异常
        /// （返回异常消息）
        /// </summary>
        private void XmppCon_OnError(string msg)
        {
            // Logs the user, domain and port stored by Initialization next to the error, to show
            // which login it belongs to.
            Logger.Logger("IM出现异常:" + msg);
            Logger.Logger("UserName=" + this.UserName);
            Logger.Logger("ServiceDomin=" + this.ServiceDomin);
            Logger.Logger("ServerPort=" + this.ServerPort);
            // Only errors that begin with the connection-initialization prefix count as login or
            // auth failures and raise OnLoginAuthError; other errors are only logged.
            if (msg.StartsWith("IM连接初始化异常"))
            {
                if (this.OnLoginAuthError != null)
                {
                    OnLoginAuthError();
                }
            }
        }
        /// <summary>
        /// 登录成功
        /// （返回登录信息）
        /// </summary>
        private void XmppCon_OnLogin(IMService.Model.LoginReplyModel msgModel)
        {
            // Logged before the reply code is checked, so it appears for failed logins too.
            Logger.Logger("登陆IM成功");
            // A reply code of 0 is treated as a failed login: loginModel is not stored and the
            // exit subscribers are notified.
            if (msgModel.code == 0)
            {
                Logger.Logger("IM登录失败:" + msgModel.msg);
                Console.WriteLine(msgModel.msg);
                if (OnExistProcess != null)
                {
                    OnExistProcess();
                }
                return;
            }
            // From here on the group handlers and GetContacts can use loginModel.user.
            this.loginModel = msgModel.data;
            this.ConnectState = ConnectState.Connected;
	
	        // This captures the context of the thread that raised the login reply. RunShowTaskIoc
	        // posts through it; if the context is null, that method logs a failure instead of
	        // opening the window.
	        SynchronizationContext sc = SynchronizationContext.Current;
	
	
	        // The extra thread only posts back to the captured context; the window itself is
	        // created on the context's thread.
	        Thread windowOpenerThread = new Thread(RunShowTaskIoc);
            // parm is left unset, so ShowTaskIoc receives null, which it does not use.
            MyPram pram = new MyPram();
            pram.context = sc;
            windowOpenerThread.IsBackground = true;
            windowOpenerThread.Start(pram);
        }

        private void RunShowTaskIoc(object obj)
        {
            try
            {
                // Post queues ShowTaskIoc on the context's thread and returns without waiting for
                // it.
                MyPram pram = obj as MyPram;
                //通过SynchronizationContext.Post在主线程上调用
	            pram.context.Post(ShowTaskIoc, pram.parm);
            }
            catch (Exception e)
            {
                Logger.Logger("打开IM聊天程序失败:" + e.Message);
            }
        }
        /// <summary>
        /// 显示主窗体任务栏图标
        /// （如果异步调用，会出现关闭的情况，在主线程上操作）
        /// </summary>
        /// <param name="obj"></param>
        private void ShowTaskIoc(object obj)
        {
            // Reuses the open icon window if there is one. Otherwise it creates one named
            // "IconView", the name Initialization checks to detect a repeat login.
            Form form = OpenFormsHelper.FindOpenForm(typeof(UI.IconView), "IconView");
            if (form == null)
            {
                // The window gets the shared MessageCentre, so it sees the same queue that
                // XmppCon_OnMessage fills.
                UI.IconView iconView = new UI.IconView(this.MessageCentre);
                iconView.Name = "IconView";
                iconView.Show();
            }
            else
            {
                form.Show();
            }
        }
        /// <summary>
        /// 任务栏图标
        /// </summary>
        public void CloseAndRefreshNotifyIcon()
        {
            // After the icon window is closed, Initialization's "IconView" check no longer blocks
            // a new login.
            Form form = OpenFormsHelper.FindOpenForm(typeof(UI.IconView), "IconView");
            if (form != null)
            {
                form.Close();
            }
        }

        /// <summary>
        /// 消息中心
        /// </summary>
        internal MessageCentre MessageCentre
        {
            // Created on first access and shared afterwards by incoming messages, the icon window
            // and StartChat.
            get
            {
                if (messageCentre == null)
                {
                    lock (SynObject)
                    {
                        messageCentre = new MessageCentre();
                    }
                }
                return messageCentre;
            }
        }
        /// <summary>
        /// 消息中心
        /// </summary>
        private MessageCentre messageCentre;
        /// <summary>
        /// 聊天消息 群聊和单聊消息均进入消息中心缓存
        /// </summary>
        /// <param name="chatModel"></param>
        private void XmppCon_OnMessage(IMService.Model.ChatModel chatModel)
        {
            // Group and one-to-one messages both go into MessageCentre; any other chat type is
            // dropped.
            switch (chatModel.chatType)
            {
                case IMService.Model.ChatType.GroupChat:
                    this.MessageCentre.Enqueue(chatModel);
                    break;
                case IMService.Model.ChatType.FriendChat:
                    this.MessageCentre.Enqueue(chatModel);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 启动聊天窗口
        /// </summary>
        /// <param name="nikeName">窗口标题</param>
        /// <param name="chatUser">聊天组或者个人ID</param>
        /// <param name="viewType">聊天类型</param>
        public void StartChat(string nikeName, string chatUser, IMService.Model.ChatType viewType, Form parent = null)
        {
            // Each chat window is named by the chat ID, so a second call for the same ID focuses
            // the existing window instead of opening another.
            switch (viewType)
            {
                case IMService.Model.ChatType.GroupChat:
                    Form groupForm = OpenFormsHelper.FindOpenForm(typeof(GroupChatView), chatUser);
                    if (groupForm != null)
                    {
                        // A minimized window is restored to Normal; any other window state is kept
                        // as it is.
                        groupForm.WindowState = groupForm.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : groupForm.WindowState;
                        groupForm.BringToFront();
                        return;
                    }
                    GroupChatView groupChat = new GroupChatView();
                    groupChat.Name = chatUser;
                    groupChat.Text = nikeName;
                    // The window is shown before the members are fetched, so the HTTP call in
                    // GetContact runs after it appears.
                    groupChat.Show(chatUser, nikeName, parent);
                    // If the lookup throws, GetContact returns null and the member panel is simply
                    // not filled.
                    Model.Contacts chat = this.GetContact(chatUser);
                    if (chat!=null&&chat.MeMember != null)
                    {
                        List<Model.Contacts> members = new List<Contacts>();
                        // Two buckets: index 0 holds owners and index 1 holds all other members.
                        members.Add(new Contacts(){Ower=new Group(){Name="群主"},MeMember = new List<IMMember>()});
                        members.Add(new Contacts(){Ower=new Group(){Name="群成员"},MeMember = new List<IMMember>()});
                        foreach (IMMember imMember in chat.MeMember)
                        {
                            // Relies on the "Leader" label that GetContact assigns to type "0"
                            // members.
                            if (imMember.Group.Name == "Leader")
                            {
                                members[0].MeMember.Add(imMember);
                            }
                            else
                            {
                                members[1].MeMember.Add(imMember);
                            }
                        }
                        groupChat.AddMembers(members);
                    }
                    // Replays the messages MessageCentre holds for this group into the new window.
                    foreach (IMMessage msg in MessageCentre.GetMessages(chatUser))
                    {
                        groupChat.IncomingMessage(msg);
                    }
                    break;
                // One-to-one chats have no member list; only queued messages are replayed.
                case IMService.Model.ChatType.FriendChat:
                    Form monoForm = OpenFormsHelper.FindOpenForm(typeof(MonoChatView), chatUser);
                    if (monoForm != null)
                    {
                        monoForm.WindowState = monoForm.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : monoForm.WindowState;
                        monoForm.BringToFront();
                        return;
                    }
                    // Named by the peer's ID, which is the key used to find the window again.
                    MonoChatView monoChat = new MonoChatView();
                    monoChat.Name = chatUser;
                    monoChat.Text = nikeName;
                    monoChat.Show(chatUser,nikeName, parent);
                    foreach (IMMessage msg in MessageCentre.GetMessages(chatUser))
                    {
                        monoChat.IncomingMessage(msg);
                    }
                    break;
            }
        }

        /// <summary>
        /// 退出程序
        /// </summary>
        public static void Exist()
        {
            // Static, so it can be called without the instance; it raises the same event as the
            // duplicate-login and failed-login paths.
            if (OnExistProcess != null)
            {
                OnExistProcess();
            }
        }

    }

    /// <summary>
    /// Carries the captured SynchronizationContext from XmppCon_OnLogin to the opener thread, and
    /// parm from there on to ShowTaskIoc.
    /// </summary>
    public class MyPram
    {
        public SynchronizationContext context { get; set; }
        /// <summary>
        /// Passed through unchanged to ShowTaskIoc, which does not read it.
        /// </summary>
        public ChatRunParam parm { get; set; }
    }

    public class ChatRunParam
    {
        /// <summary>
        /// ChatViewType is an alias for IMService.Model.ChatType.
        /// </summary>
        public ChatViewType ViewType{get;set;}
    }
}
