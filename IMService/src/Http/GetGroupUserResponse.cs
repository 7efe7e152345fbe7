/*
 * Result of the group-member query: imUserList holds one GroupUserModel per member.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IMService.Model.Http
{
    public class GetGroupUserResponse
    {
        /// <summary>
        /// 群成员列表
        /// </summary>
        [JsonProperty("imUserList")]
        public List<GroupUserModel> imUserList;
    }
}
