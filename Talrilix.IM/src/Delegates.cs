using System.Drawing;
using IMService.Model;
using IMService.Model.Notify;

namespace Talrilix.IM
{
    /// <summary>
    /// 登陆鉴权失败
    /// </summary>
    public delegate void LoginAuthErrorEventHandler();

    /// <summary>
    /// 聊天字体设置
    /// </summary>
    public delegate void ChatFontChangeEventHandler(Font font);

    /// <summary>
    /// 聊天字体颜色设置
    /// </summary>
    public delegate void ChatColoreChangeEventHandler(Color color);

    /// <summary>
    /// 退出（重复登录、登录失败、托盘退出）
    /// </summary>
    public delegate void LogOutEventHandler();

    /// <summary>
    /// 建群结果
    /// </summary>
    public delegate void CreateGroupEventHandler(CreateGroupReplyModel msgModel);

    /// <summary>
    /// 加群结果
    /// </summary>
    public delegate void JoinGroupEventHandler(GroupNotifiesModel msgModel);

    /// <summary>
    /// 加群审核请求
    /// </summary>
    public delegate void JoinGroupReqEventHandler(GroupNotifyModel msgModel);

    /// <summary>
    /// 加群成功通知
    /// </summary>
    public delegate void JoinGroupRespNotifyEventHandler(IMGroupModel msgModel);

    /// <summary>
    /// 解散群通知
    /// </summary>
    public delegate void DropGroupNotifyEventHandler(string groupId);

    /// <summary>
    /// 移出群通知
    /// </summary>
    public delegate void MoveOutGroupNotifyEventHandler(string groupId);

    /// <summary>
    /// 按钮点击
    /// </summary>
    public delegate void ButtonClickEventHandler();

    /// <summary>
    /// 点击联系人
    /// </summary>
    public delegate void ContactsClickEventHandler(string nikeName, string chatUser, ChatType viewType);

    /// <summary>
    /// 消息中心收到新消息
    /// </summary>
    public delegate void RecevieMessageEventHandler();
}
