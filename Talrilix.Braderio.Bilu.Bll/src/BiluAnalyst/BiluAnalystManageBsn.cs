/*
 * Supplies the lists behind the record-analysis screens. On a local network the paged log reader
 * builds a single BiluAnalystLog in memory with fixed contents and numbers it through
 * AdaptBLList2Dgv, while the result reader returns null. Otherwise both readers send a request
 * through DbServer.ApiClient together with a one-entry ActionLogInfo list describing a query on
 * the Bilu module, log any error with Logger.Fatal and return null on failure. AdaptBLList2Dgv
 * numbers the logs and each log's records for display.
 */
using Talrilix.braderio.Model.Common.Core;
using Talrilix.Braderio.Bilu.Bll.ServRequest.AJModule;
using Talrilix.Braderio.Bilu.Bll.ServRequest.BiluAnalyst;
using Talrilix.Model.Bilu.Attribute;
using Talrilix.Model.BiluAnalyst;
using Talrilix.Model.Enum;
using Talrilix.Report;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.Model.Enum;
using TalriLix.BaseDAL;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using FastReport;
using FastReport.Export.RichText;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.BiluAnalyst
{
    /// <summary>
    /// 笔录分析控制层操作类
    /// </summary>
    public class BiluAnalystManageBsn
    {
        /// <summary>
        /// 获取笔录分析的日志列表
        /// </summary>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页面显示数量</param>
        /// <param name="iTotalCount">总数量</param>
        /// <param name="ajid">案件编号</param>
        /// <param name="xtid">系统编号</param>
        /// <param name="startDateTime">开始时间</param>
        /// <param name="endDateTime">结束时间</param>
        /// <returns>数据对象集合</returns>
        public List<BiluAnalystLog> GetAllBiluAnalystInfo(int pageIndex, int pageSize, out int iTotalCount, string startDateTime, string endDateTime, string ajid = "", string xtid = "")
        {
            // Only a successful remote call sets iTotalCount; the local path leaves it 0 and does
            // not use the paging, time or id arguments.
            iTotalCount = 0;

            if (GlobalParam.IsLocalNet)
            {
                List<BiluAnalystLog> blAnalystLogList = new List<BiluAnalystLog>();
                // The local log has fixed field values; Fxsj holds a fourteen-digit time string
                // that AdaptBLList2Dgv converts for display.
                BiluAnalystLog log = new BiluAnalystLog { Fxbls = "3", Fxsj = "20190719000000", Lswts = "4" , Id = "1"};
                log.BiluData = new List<BiluData>();
                log.BiluAnalystResult = new List<BiluAnalystResult>();
                BiluData data = new BiluData();
                // 1、均已涉及到的笔录信息 Start
                for (int i = 0; i < 5; i++)
                {
                    data = new BiluData();
                    // Five entries are built, each value suffixed with the loop index padded to
                    // five digits, e.g. i = 3 gives "00003".
                    data.Ajbh = "A20190719" + i.ToString().PadLeft(5,'0');
                    data.Ajmc = "A案件" + i.ToString().PadLeft(5, '0');
                    data.Bllx = "谈话笔录"+ i.ToString().PadLeft(5, '0');
                    data.Thdx = "张三"+ i.ToString().PadLeft(5, '0');
                    data.Thkssj = "201907191359";
                    log.BiluData.Add(data);
                }
                // 2、均已涉及到的笔录信息 End
                // 3、提问问题列表的问题和答案 Start
                BiluAnalystResult analystResult = new BiluAnalystResult();
                Answer answer = new Answer();
                // Ten questions, each with exactly two answers sharing ThdxId and Hdnr;
                // PadLeft(25, 'A') pads the index with 'A' to 25 characters, e.g. i = 7 gives 24
                // 'A's followed by "7".
                for (int i = 0; i < 10; i++)
                {
                    analystResult = new BiluAnalystResult();
                    analystResult.Question = $"问题{i.ToString()}：你的家庭情况？";
                    analystResult.AnswerList = new List<Answer>();
                    answer = new Answer();
                    answer.Bllx = "谈话笔录";
                    answer.Thdx = "张三";
                    answer.ThdxId = i.ToString().PadLeft(5, '0');
                    answer.Hdnr = "随机内容"+ i.ToString().PadLeft(25, 'A');
                    analystResult.AnswerList.Add(answer);
                    answer = new Answer();
                    answer.Bllx = "谈话笔录";
                    answer.Thdx = "李四";
                    answer.ThdxId = i.ToString().PadLeft(5, '0');
                    answer.Hdnr = "随机内容" + i.ToString().PadLeft(25, 'A');
                    analystResult.AnswerList.Add(answer);
                    log.BiluAnalystResult.Add(analystResult);
                }

                // 3、提问问题列表的问题和答案 End

                blAnalystLogList.Add(log);
                // Only this local list is adapted here; the remote branch returns its list without
                // calling AdaptBLList2Dgv.
                AdaptBLList2Dgv(blAnalystLogList);
                return blAnalystLogList;
                
            }
            else    //调用同步接口
            {
                GetBiluAnalystLogDataListRequest req = new GetBiluAnalystLogDataListRequest
                {
                    Ajid = ajid,
                    Xtid = xtid,
                    StartDateTime = startDateTime,
                    EndDateTime = endDateTime,
                    CurPage = pageIndex.ToString(),
                    PageSize = pageSize.ToString()
                };
                // The log entry marks this call as a query in the Bilu module, tagged with the
                // software version and the MAC address from EnvironmentInfo, and travels with the
                // request.
                List<ActionLogInfo> logList = new List<ActionLogInfo>
                {
                    new ActionLogInfo
                    {
                        OperType = ActionLogType.query.ToString(),
                        OperDesc = "笔录日志分析查询",
                        ModuleType = ModuleType.Bilu.ToString(),
                        softVersion = GlobalParam.SoftVersion,
                        terminalId = EnvironmentInfo.GetMacAddress()
                    }
                };
                ResultResponse<ResponseBiluAnalystLogDataList> res = DbServer.ApiClient.Execute<ResultResponse<ResponseBiluAnalystLogDataList>>(req, logList);
                if (res.IsError)
                {
                    Logger.Fatal("调用笔录分析日志列表接口异常：" + res.ErrorFulMsg);
                    return null;
                }
                iTotalCount = res.Result.TotalSize;
                // The server's total is passed back through iTotalCount along with its list.
                return res.Result.BiluAnalystLogInfoList;
            }
        }
        /// <summary>
        /// 获取笔录分析的结果列表
        /// </summary>
        /// <param name="biluIds">笔录信息Id集合</param>
        /// <param name="ajid">案件编号</param>
        /// <param name="xtid">系统编号</param>
        /// <returns></returns>
        public List<BiluAnalystResult> GetAllBiluAnalystInfo(string biluIds, string ajid = "", string xtid = "")
        {
            // Only the remote path fetches results; on a local network the method returns null.
            if (!GlobalParam.IsLocalNet)
            {
                GetBiluAnalystByBiluIdsRequest req = new GetBiluAnalystByBiluIdsRequest
                {
                    BiluIds = biluIds,
                    Ajid = ajid,
                    Xtid = xtid
                };
                List<ActionLogInfo> logList = new List<ActionLogInfo>
                {
                    new ActionLogInfo
                    {
                        OperType = ActionLogType.query.ToString(),
                        OperDesc = "笔录日志分析查询",
                        ModuleType = ModuleType.Bilu.ToString(),
                        softVersion = GlobalParam.SoftVersion,
                        terminalId = EnvironmentInfo.GetMacAddress()
                    }
                };
                ResultResponse<ResponseBiluAnalystResult> res = DbServer.ApiClient.Execute<ResultResponse<ResponseBiluAnalystResult>>(req, logList, 300);
                // A failed call is logged and returns null, the same value the local path gives,
                // so a null result alone does not tell the two apart.
                if (res.IsError)
                {
                    Logger.Fatal("调用笔录分析接口异常：" + res.ErrorFulMsg);
                    return null;
                }
                return res.Result.BiluAnalystResult;
            }
            return null;
        }
        /// <summary>
        /// 适配DataGrid数据源
        /// </summary>
        /// <param name="blList"></param>
        public void AdaptBLList2Dgv(List<BiluAnalystLog> blList)
        {
            // i numbers logs from 1 across the list, while j restarts at 1 for each log so record
            // numbers are per log.
            int i = 1;
            int j = 1;
            foreach (var item in blList)
            {
                item.XH = i.ToString();
                // Fxsj is overwritten in place with the output of FourtToDate.
                item.Fxsj = DataConvert.FourtToDate(item.Fxsj);
                j = 1;
                // Logs with null or empty BiluData keep their XH but skip the inner numbering.
                if (item.BiluData != null && item.BiluData.Count > 0)
                {
                    foreach (var bl in item.BiluData)
                    {
                        bl.XH = j.ToString();
                        j++;
                    }
                }
                i++;
            }
        }
    }

}
