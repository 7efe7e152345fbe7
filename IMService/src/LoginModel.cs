/*
 * Login command for the socket connection, carrying a token or a login name with a password.
 */
using Newtonsoft.Json;
using System;

namespace IMService.Model
{
    public class LoginModel : IMBaseModel
    {
        
        [JsonProperty("loginname")]
        public string loginName;
        
        [JsonProperty("password")]
        public string password;
        
        [JsonProperty("token")]
        public string token;
        
        public LoginModel(): base()
        {
            cmd = CmdType.Login;
        }
        
        public override void Validate()
        {
            if (cmd == CmdType.Unknown)
            {
                throw new Exception("未设置消息类型");
            }

            // A token alone passes this check, and so does any non-empty login name or password.
            if (string.IsNullOrEmpty(token) && string.IsNullOrEmpty(loginName) && string.IsNullOrEmpty(password))
            {
                throw new Exception("未提供有效的登录凭证");
            }

            // A login name without a password is rejected, even when a token is also present.
            if (!string.IsNullOrEmpty(loginName) && string.IsNullOrEmpty(password))
            {
                throw new Exception("用户名密码不匹配(密码为空)");
            }
        }
    }

}
