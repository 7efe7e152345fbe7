/*
 * Pages through announcements up to an endTime given as text, reading the reply directly as
 * NoticePageResponse without a ResultResponse wrapper.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.Model.MessageCenter;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.SystemModule
{
    public class QueryAnnounceRequest : IRequest<NoticePageResponse>
    {
        public string GetApiName()
        {
            return "findAnnoucementList";
        }

        [JsonProperty("curPage")]
        public int curPage { get; set; }

        [JsonProperty("pageSize")]
        public int pageSize { get; set; }

        [JsonProperty("endTime")]
        public string endTime { get; set; }

        /// <summary>
        /// Unset paging values stay 0.
        /// </summary>
        public void Validate() { }
    }
}
