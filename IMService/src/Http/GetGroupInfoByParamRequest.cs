/*
 * Queries groups through the findByParams API by extendField1. The groups come back as
 * IMGroupModel entries in GetGroupInfoResponse.groupList. Validate accepts an empty extendField1.
 */
using Newtonsoft.Json;

namespace IMService.Model.Http
{
    public class GetGroupInfoByParamRequest : IRequest<ResultResponse<GetGroupInfoResponse>>
    {
        [JsonProperty("extendField1")]
        public string extendField1;

        public string GetApiName()
        {
            return "findByParams";
        }

        public void Validate()
        {

        }
    }

    public class GetGroupInfoResponse
    {
        [JsonProperty("groupList")]
        public System.Collections.Generic.List<IMGroupModel> groupList;
    }
}
