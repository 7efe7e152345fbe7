/*
 * Requests statistics for a date range given as start and end text, reading them into
 * StatisticsModel.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.Common
{
    public class PerformanceInfoRequest : IRequest<ResultResponse<Talrilix.Model.Bilu.Entity.StatisticsModel>>
    {
        /// <summary>
        /// 开始日期，必填
        /// </summary>
        [JsonProperty("startTime")]
        public string StartTime { get; set; }

        /// <summary>
        /// 结束日期，必填
        /// </summary>
        [JsonProperty("endTime")]
        public string EndTime { get; set; }

        public string GetApiName()
        {
            return "getPerformanceInfo";
        }

        /// <summary>
        /// Although both dates are marked required, empty or reversed ranges pass here unchanged.
        /// </summary>
        public void Validate()
        {
        }
    }
}
