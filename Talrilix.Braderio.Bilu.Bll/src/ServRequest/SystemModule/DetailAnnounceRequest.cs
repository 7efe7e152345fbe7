/*
 * Fetches one announcement by id; unlike most requests here its reply type NoticeDetailResponse is
 * not wrapped in ResultResponse.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.Model.MessageCenter;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.SystemModule
{
    public class DetailAnnounceRequest : IRequest<NoticeDetailResponse>
    {
        public string GetApiName()
        {
            return "getAnnoucementDetail";
        }

        [JsonProperty("id")]
        public string id { get; set; }

        public void Validate() { }
    }
}
