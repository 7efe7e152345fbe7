/*
 * Fetches case-handling statistics for a time range by building one PerformanceInfoRequest and
 * returning the typed result of ApiClient.Execute.
 */
using TalriLix.BaseDAL.InnerApi;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.Braderio.Bilu.Bll.ServRequest.Common;
using Talrilix.Model.AskTemplate;
using static TalriLix.BaseBLL.Common.DbServer;
using Talrilix.Model.Bilu.Entity;

namespace Talrilix.Braderio.Bilu.Bll.Ranking
{
    public class DataRankingBsn
    {
        /// <summary>
        /// 获取办案统计
        /// </summary>
	    /// <param name="beginTime">开始时间</param>
	    /// <param name="endTime">结束时间</param>
        public ResultResponse<StatisticsModel> GetPerformanceInfo(string beginTime, string endTime)
        {
            // Both time strings are forwarded unchanged, with no parsing, format or order check,
            // and the value 30 is passed to Execute as given.
            return ApiClient.Execute<ResultResponse<StatisticsModel>>(new PerformanceInfoRequest()
            {
                StartTime = beginTime,
                EndTime = endTime
            },30);
        }
    }
}
