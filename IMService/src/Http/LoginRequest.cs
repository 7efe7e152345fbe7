/*
 * Token request for the getToken API. name serializes as loginname beside password. The result is
 * a string dictionary.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace IMService.Model.Http
{
    public class LoginRequest : IRequest<ResultResponse<Dictionary<string, string>>>
    {
        /// <summary>
        /// 登陆名
        /// </summary>
        [JsonProperty("loginname")]
        public string name;

        /// <summary>
        /// 密码
        /// </summary>
        [JsonProperty("password")]
        public string password;

        public string GetApiName()
        {
            return "getToken";
        }

        public void Validate()
        {
            // A single empty field fails validation, so both the name and the password must be
            // set.
            if (String.IsNullOrEmpty(name) || String.IsNullOrEmpty(password))
            {
                throw new Exception("用户名/密码不可为空");
            }
        }
    }
}
