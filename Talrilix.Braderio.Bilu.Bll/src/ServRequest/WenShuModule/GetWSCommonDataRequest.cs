/*
 * Requests the WSDataModel linked to one AjId from the getWSDataByAjId service, sending that id
 * under the JSON key id.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.WenShuModule
{
    public class GetWSCommonDataRequest : IRequest<ResultResponse<WSDataModel>>
    {
        [JsonProperty("id")]
        public string AjId { get; set; }

        public string GetApiName()
        {
            return "getWSDataByAjId";
        }

        public void Validate()
        {

        }
    }
}
