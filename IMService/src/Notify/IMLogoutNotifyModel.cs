/*
 * Logout notification envelope with the same shape as the login one. Its IMUserModel goes to
 * LogoutNotifyMessage.
 */
using Newtonsoft.Json;

namespace IMService.Model.Notify
{
    /// <summary>
    /// 退出接收通知
    /// </summary>
    public class IMLogoutNotifyModel
    {
        [JsonProperty("command")]
        public CmdType command;

        [JsonProperty("data")]
        public IMUserModel data;
    }
}
