/*
 * Requests a group's members through the findUserByGroupId API. The member list comes back in
 * GetGroupUserResponse.
 */
using Newtonsoft.Json;
using System;

namespace IMService.Model.Http
{
    /// <summary>
    /// 获取群成员请求实体类
    /// </summary>
    public class GetGroupUserInfoRequest : IRequest<ResultResponse<GetGroupUserResponse>>
    {
        [JsonProperty("groupId")]
        public string groupId;
        
        public string GetApiName()
        {
            return "findUserByGroupId";
        }
        
        public void Validate()
        {
            // groupId is the only field, and it must be non-empty.
            if (String.IsNullOrEmpty(groupId))
            {
                throw new Exception("群ID不可为空");
            }
        }

    }

}
