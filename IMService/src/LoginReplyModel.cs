/*
 * Login reply. Besides the inherited code and msg, it carries a token and the user's profile under
 * data.user.
 */
using Newtonsoft.Json;

namespace IMService.Model
{
    public class LoginReplyModel : IMReplyBaseModel
    {
        [JsonProperty("token")]
        public string token;

        [JsonProperty("data")]
        public LoginReply data;

    }

    public class LoginReply
    {
        [JsonProperty("user")]
        public IMUserModel user;
    }

}
