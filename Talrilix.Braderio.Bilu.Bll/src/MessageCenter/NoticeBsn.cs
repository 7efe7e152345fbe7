/*
 * Fetches announcements from the server through DbServer.ApiClient. Each request carries an
 * action-log entry and passes 30 as its timeout argument. GetNoticeMessageList asks GetNoticePage
 * for the first page of up to 1000 items and turns each announcement not marked clicked into a
 * NotificationMessage for the message center. GetNoticePage and GetNoticeDetail catch exceptions
 * and return a response with ErrorCode "998" and the exception text in ErrorFulMsg. Callers
 * therefore check IsError instead of catching.
 */
using Talrilix.Braderio.Bilu.Bll.ServRequest.SystemModule;
using Talrilix.Model.Enum;
using Talrilix.Model.MessageCenter;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.Model.Enum;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using System;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.MessageCenter
{
    /// <summary>
    /// 公告业务类
    /// </summary>
    public class NoticeBsn
    {
        /// <summary>
        /// 查询公告列表，提供给消息中心
        /// </summary>
        /// <returns></returns>
        public List<MessageInfo> GetNoticeMessageList()
        {
            List<MessageInfo> list = new List<MessageInfo>();
            // Only this one page is requested, so any announcements beyond the first 1000 are not
            // listed.
            NoticePageResponse response = GetNoticePage(1, 1000);
            
            // A failed request, a missing Result or a null list gives an empty list instead of an
            // error.
            if (!response.IsError && response.Result?.AnnounceList != null)
            {
                foreach (NoticeInfo info in response.Result.AnnounceList)
                {
                    // HasClick equal to "1" skips the announcement; any other value, including
                    // null, keeps it.
                    if(info.HasClick == "1")
                    {
                        continue;
                    }
                    NotificationMessage message = new NotificationMessage();
                    message.Id = info.Id;
                    message.Title = info.NoticeTitle;
                    message.CreateDate = info.NoticeTime;
                    message.Content = info.NoticeDetail;
                    list.Add(message);
                }
            }
            return list;
        }


        /// <summary>
        /// 分页查询公告
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public NoticePageResponse GetNoticePage(int pageIndex, int pageSize)
        {
            try
            {
                QueryAnnounceRequest request = new QueryAnnounceRequest() { curPage = pageIndex, pageSize = pageSize };
                // The log entry records a query on the Notice module, with the software version
                // and the MAC address as terminal id.
                List<ActionLogInfo> actionLogInfos = (new List<ActionLogInfo>() {
                        new ActionLogInfo() { OperType = ((int)ActionLogType.query).ToString(), OperDesc = "分页查询公告消息:GetNoticePage：", ModuleType = ((int)ModuleType.Notice).ToString(), softVersion = GlobalParam.SoftVersion,terminalId = EnvironmentInfo.GetMacAddress()},
                    });
                NoticePageResponse response = DbServer.ApiClient.Execute<NoticePageResponse>(request, actionLogInfos, 30);
                return response;
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex.ToString());
                // The fixed message is for display, and the full exception text stays in
                // ErrorFulMsg.
                return new NoticePageResponse() { ErrorCode = "998", ErrorMsg = "操作失败，请重新操作或联系管理员！", ErrorFulMsg = ex.ToString() };
            }
        }

        /// <summary>
        /// 获取公告的详细信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public NoticeDetailResponse GetNoticeDetail(string id)
        {
            try
            {
                DetailAnnounceRequest request = new DetailAnnounceRequest() { id = id };
                // The description ends with the requested id, so each detail lookup can be told
                // apart in the log.
                List<ActionLogInfo> actionLogInfos = (new List<ActionLogInfo>() {
                        new ActionLogInfo() { OperType = ((int)ActionLogType.query).ToString(), OperDesc = "获取公告消息详情:GetNoticeDetail："+ id, ModuleType = ((int)ModuleType.Notice).ToString(), softVersion = GlobalParam.SoftVersion,terminalId = EnvironmentInfo.GetMacAddress()},
                    });
                NoticeDetailResponse response = DbServer.ApiClient.Execute<NoticeDetailResponse>(request, actionLogInfos, 30);
                return response;
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex.ToString());
                return new NoticeDetailResponse() { ErrorCode = "998", ErrorMsg = "操作失败，请重新操作或联系管理员！", ErrorFulMsg = ex.ToString() };
            }
        }
    }
}
