/*
 * Fetches one user through the getUserById API. userID serializes under the JSON name id, and
 * Validate throws when it is null or empty.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace IMService.Model.Http
{
    public class GetIMUserInfoRequest : IRequest<ResultResponse<Dictionary<string, string>>>
    {
        [JsonProperty("id")]
        public string userID;

        public string GetApiName()
        {
            return "getUserById";
        }

        public void Validate()
        {
            if (String.IsNullOrEmpty(userID))
            {
                throw new Exception("用户ID不可为空");
            }
        }
    }
}
