/*
 * Fetches a WSDataModel from the getWSDataById service by Id, sent under the key id;
 * GetWSCommonDataRequest returns the same type but looks it up by AjId.
 */
using TalriLix.BaseDAL.InnerApi;
using Talrilix.braderio.Model.Common.Core;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.WenShuModule
{
    public class GetWSDataRequest : IRequest<ResultResponse<WSDataModel>>
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        public string GetApiName()
        {
            return "getWSDataById";
        }

        public void Validate()
        {

        }
    }
}
