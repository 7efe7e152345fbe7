namespace IMService.Model
{
    /// <summary>
    /// 指令类型
    /// </summary>
	public enum CmdType
    {
        /// <summary>
        /// Unknown is the zero default, so a model whose cmd was never set fails LoginModel and
        /// IMGroupOperateModel validation. Newtonsoft writes enums as numbers by default, so these
        /// values are the wire codes shared with the server. Renumbering or reordering members
        /// changes what is sent and breaks decoding of replies. 32 is unassigned, and Error stands
        /// apart at 153. Paired commands mostly take adjacent numbers, with the reply one above its
        /// request, for example ExitGroup 33 and ExitGroupReply 34.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 握手请求
        /// </summary>
        HandShake = 1,
        /// <summary>
        /// 握手回复
        /// </summary>
        HandShakeReply = 2,
        /// <summary>
        /// 认证
        /// </summary>
        Auth = 3,

        /// <summary>
        /// 认证回复
        /// </summary>
        AuthReply = 4,
        
        /// <summary>
        /// 登录请求
        /// </summary>
        Login = 5,
        /// <summary>
        /// 登录回复
        /// </summary>
        LoginReply = 6,
        /// <summary>
        /// 加入群组
        /// </summary>
        JoinGroup = 7,

        /// <summary>
        /// 加入群组回复
        /// </summary>
        JoinGroupReply = 8,


        /// <summary>
        /// 加入群组通知
        /// </summary>
        JoinGroupNotify = 9,

        /// <summary>
        /// 退出群组通知
        /// </summary>
        ExitGroupNotify = 10,
        
        /// <summary>
        /// 聊天
        /// </summary>
        Chat = 11,

        /// <summary>
        /// 聊天回复
        /// </summary>
        ChatReply = 12,

        /// <summary>
        /// 发送心跳
        /// </summary>
        HeartBeat = 13,

        /// <summary>
        /// 退出
        /// </summary>
        Logout = 14,

        /// <summary>
        /// 撤消消息
        /// </summary>
        CancleMessage = 15,

        /// <summary>
        /// 撤消消息通知
        /// </summary>
        CancleMessageNotify = 16,
        
        /// <summary>
        /// 获取用户
        /// </summary>
        GetUser = 17,
        /// <summary>
        /// 获取用户响应
        /// </summary>
        GetUserReply = 18,

        /// <summary>
        /// 获取消息
        /// </summary>
        GetMessage = 19,

        /// <summary>
        /// 获取消息响应
        /// </summary>
        GetMessageReply = 20,
        
        /// <summary>
        /// 用户登录通知
        /// </summary>
        UserLoginNotify = 21,

        /// <summary>
        /// 用户退出通知
        /// </summary>
        UserLogoutNotify = 22,

        /// <summary>
        /// 广播消息
        /// </summary>
        SystemBroadcast = 23,

        /// <summary>
        /// 系统命令（强制用户下线等操作）
        /// </summary>
        SystemCommand = 24,
        
        /// <summary>
        /// 加入群组请求（添加好友）
        /// </summary>
        JoinGroupRequest = 25,

        /// <summary>
        /// 加好友响应
        /// </summary>
        JoinGroupResponse = 26,

        /// <summary>
        /// 创建群组
        /// </summary>
        CreateGroup = 27,

        /// <summary>
        /// 创建群组响应
        /// </summary>
        CreateGroupReply = 28,

        /// <summary>
        /// 解散群组
        /// </summary>
        DissolutionGroup = 29,

        /// <summary>
        /// 解散群组响应
        /// </summary>
        DissolutionGroupReply = 30,

        /// <summary>
        /// 解散群组通知
        /// </summary>
        DissolutionGroupNotify = 31,
        
        /// <summary>
        /// 退出群组
        /// </summary>
        ExitGroup = 33,

        /// <summary>
        /// 退出群组响应
        /// </summary>
        ExitGroupReply = 34,

        /// <summary>
        /// 加群审核请求
        /// </summary>
        ApprovalJoinGroupReq = 35,
        
        /// <summary>
        /// 加群审核响应
        /// </summary>
        ApprovalJoinGroupResp = 36,
        
        /// <summary>
        /// 迁出群聊通知
        /// </summary>
        MoveOutGroupNofity = 37,

        /// <summary>
        /// 错误
        /// </summary>
        Error = 153,

        }
}
