/*
 * Login notification envelope: the command plus the user's IMUserModel, as passed to
 * LoginNotifyMessage.
 */
using Newtonsoft.Json;

namespace IMService.Model.Notify
{
    public class IMLoginNotifyModel
    {
        [JsonProperty("command")]
        public CmdType command;

        [JsonProperty("data")]
        public IMUserModel data;
    }
}
