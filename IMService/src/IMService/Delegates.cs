using IMService.Model;
using IMService.Model.Notify;

namespace IMService
{
    #region ai消息的代理方法委托
    /// <summary>
    /// 登录消息的回调
    /// </summary>
    /// <param name="msgModel"></param>
    public delegate void LoginMessage(LoginReplyModel msgModel);

    /// <summary>
    /// 聊天消息的回调
    /// </summary>
    /// <param name="msgModel"></param>
	public delegate void ChatMessage(ChatModel msgModel);

    /// <summary>
    /// 消息发送成功回调
    /// </summary>
    /// <param name="msgModel"></param>
    public delegate void ChatReplyMessage(ChatReplyModel msgModel);

    #endregion

    #region 处理异常消息的委托回调
    /// <summary>
    /// 错误数据回调
    /// </summary>
    /// <param name="msg"></param>
    public delegate void ErrorMessage(string msg);
    #endregion

    #region  用户变更状态的委托回调
    /// <summary>
    /// 登录回调
    /// </summary>
    /// <param name="msgModel"></param>
    public delegate void LoginNotifyMessage(IMUserModel msgModel);

    /// <summary>
    /// 退出回调
    /// </summary>
    /// <param name="msgModel"></param>
    public delegate void LogoutNotifyMessage(IMUserModel msgModel);
    #endregion

    #region 群组操作相关
    /// <summary>
    /// 加入群聊天请求的委托回调
    /// </summary>
    /// <param name="msgModel"></param>
	public delegate void JoinGroupRespMessage(IMReplyBaseModel msgModel);

    /// <summary>
    /// 加入群成功通知。如果加入的群需要校验，则不会回调。
    /// </summary>
    /// <param name="msgModel"></param>
    public delegate void JoinGroupRespNotifyMessage(IMGroupModel msgModel);

    /// <summary>
    /// 需要群主同意验证通知回调
    /// </summary>
    /// <param name="msgModel"></param>
    public delegate void JoinGroupReqNotifyMessage(GroupNotifyModel msgModel);


    /// <summary>
    /// 创建群聊的委托回调
    /// </summary>
    /// <param name="msgModel"></param>
	public delegate void CreatGroupReplyMessage(CreateGroupReplyModel msgModel);

    /// <summary>
    /// 退出群组请求的委托
    /// </summary>
    /// <param name="msgModel"></param>
    public delegate void ExitGroupReplyMessage(GroupNotifyModel msgModel);

    /// <summary>
    /// 退出群组广播通知
    /// </summary>
    /// <param name="msgModel"></param>
    public delegate void ExitGroupNotifyMessage(GroupNotifiesModel msgModel);

    /// <summary>
    /// 解散群请求回调
    /// </summary>
    /// <param name="msgModel"></param>
    public delegate void DissolutionGroupReplyMessage(IMReplyBaseModel msgModel);

    /// <summary>
    /// 解散群广播通知
    /// </summary>
    /// <param name="msgModel"></param>
    public delegate void DissolutionGroupNotifyMessage(GroupNotifyModel msgModel);

    /// <summary>
    /// 用户加入群聊通知
    /// </summary>
    /// <param name="msgModel"></param>
    public delegate void JoinGroupNotifyMessage(GroupNotifiesModel msgModel);
    #endregion


    /// <summary>
    /// 被迁出群聊回调
    /// </summary>
    /// <param name="msgModel"></param>
    public delegate void MoveOutGroupMessage(GroupNotifyModel msgModel);
}
