/*
 * Sends record-list and case/person lookups to the data service through DbServer.ApiClient.Execute
 * and maps the service replies into BLL responses. Each method builds a request from its arguments
 * and executes it. On error it copies the error information into its own response, and on success
 * it maps the returned data. GetBiluModel and GetAjInfoByAjid reuse the list queries with a single
 * id filter and take the first row. The class keeps no fields, so calls share no state and may
 * come in any order.
 */
using System.Collections.Generic;
using Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCore;
using Talrilix.braderio.Model.Bilu.DbTable;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.braderio.Model.Bilu.Entity;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore.BiluRecordListManage
{
    /// <summary>
    /// 笔录整理的业务实现
    /// </summary>
    public class NetBiluRecordListBsn : IBiluRecordListBsn
    {
        /// <summary>
        /// 根据笔录Id加载笔录模型数据
        /// </summary>
        /// <param name="biluId">笔录ID</param>
        /// <returns>笔录模型数据</returns>
        public ResultBllResponse<T_BL_BL> GetBiluModel(string biluId)
        {
            ResultBllResponse<T_BL_BL> result = new ResultBllResponse<T_BL_BL>();

            int iTotalCount = 0;
            // Asks for page 1 with page size 1, so at most the first matching record comes back;
            // the total count is not used.
            ResultBllResponse<List<T_BL_BL>> res = this.GetAllBlListInfo(
                new T_BL_Search
                {
                    Id = biluId
                }, 1, 1, out iTotalCount);

            // An error and an empty list both end with a null Result, and the error details in res
            // are not passed on to result.
            if (!res.IsError && res.Result.Count > 0)
            {
                result.Result = res.Result[0];
            }
            else
            {
                result.Result = null;
            }
            return result;
        }
        /// <summary>
        /// 笔录整理数据查询方法
        /// </summary>
        /// <returns>响应模型</returns>
        public ResultBllResponse<List<T_BL_BL>> GetAllBlListInfo(Talrilix.braderio.Model.Bilu.Entity.T_BL_Search search, int pageindex, int pagesize, out int iTotalCount)
        {
            ResultBllResponse<List<T_BL_BL>> responseinfo = new ResultBllResponse<List<T_BL_BL>>();
            // The out parameter must be set before any return; it stays 0 when the call fails.
            iTotalCount = 0;
            // The search fields map one to one onto the request, and the page index and page size
            // are sent as strings, e.g. 1 becomes "1".
            GetBiluDataListRequest request = new GetBiluDataListRequest
            {
                BiluId = search.Id,
                XtId = search.Xtid,
                Ajid = search.Ajid,
                Ajmc = search.Ajmc,
                BllxBh = search.Bllx,
                Whdxxm = search.Whdx,
                KssjStart = search.KssjStart,
                KssjEnd = search.KssjEnd,
                curPage = pageindex.ToString(),
                pageSize = pagesize.ToString(),
                scbz = search.Scbz,
                ajbh = search.Ajbh,
                zjhm = search.Zjhm,
                zybl = search.zybl
            };

            var r = TalriLix.BaseBLL.Common.DbServer.ApiClient.Execute<ResultResponse<BiluDataListQueryResponse>>(request, 30);

            if (!r.IsError)
            {
                // TotalSize from the reply goes into iTotalCount, not the number of rows in this
                // page.
                iTotalCount = r.Result.TotalSize;
                responseinfo.Result = r.Result.BiluDataList;
            }
            else
            {
                // On error, Result keeps its default and only the error information is copied
                // over.
                responseinfo.CopyResposeMsg(r);
            }

            return responseinfo;
        }

        /// <summary>
        /// 删除笔录
        /// </summary>
        /// <param name="biluId">笔录Id</param>
        /// <returns>操作是否成功</returns>
        public BllResponse DeleteBlDataByBiluId(string biluId)
        {
            BllResponse response = new BllResponse();

            DeleteBiluDataByIdRequest request = new DeleteBiluDataByIdRequest
            {
                BiluId = biluId
            };
            var responseData = TalriLix.BaseBLL.Common.DbServer.ApiClient.Execute<BaseResponse>(request, 30);
            // A fresh BllResponse is returned untouched on success, so carrying no error is what
            // marks success.
            if (responseData.IsError)
            {
                response.CopyResposeMsg(responseData);
            }
            return response;
        }

        /// <summary>
        /// 恢复笔录
        /// </summary>
        /// <param name="biluId">笔录Id</param>
        /// <returns>操作是否成功</returns>
        public BllResponse RecoveryBlDataByBiluId(string biluId)
        {
            BllResponse response = new BllResponse();

            RecoveryBiluDataByIdRequest request = new RecoveryBiluDataByIdRequest
            {
                BiluId = biluId
            };
            var responseData = TalriLix.BaseBLL.Common.DbServer.ApiClient.Execute<BaseResponse>(request, 30);
            if (responseData.IsError)
            {
                // Copies the three error fields one by one instead of calling CopyResposeMsg.
                response.ErrorCode=responseData.ErrorCode;
                response.ErrorFulMsg = responseData.ErrorFulMsg;
                response.ErrorMsg = responseData.ErrorMsg;
            }
            return response;
        }

        public ResultBllResponse<List<T_Core_RY>> Load_Ry_Model_List(string zjhm, string ajId)
        {
            ResultBllResponse<List<T_Core_RY>> response = new ResultBllResponse<List<T_Core_RY>>();

            GetRyCoreByZjhmRequest request = new GetRyCoreByZjhmRequest
            {
                AjId = ajId,
                Zjhm = zjhm
            };

            var r = DbServer.ApiClient.Execute<ResultResponse<ResponseRyInfoData>>(request, 30);
            if(!r.IsError)
            {
                // A missing Result, RyInfo or RyInfo.Id leaves response.Result null without
                // setting an error. Callers therefore see "no person" rather than a failure, and a
                // found person is wrapped in a one-element list.
                if(r.Result?.RyInfo?.Id!=null)
                {
                    response.Result = new List<T_Core_RY> { r.Result.RyInfo };
                }
            }
            else
            {
                response.CopyResposeMsg(r);
            }

            return response;
        }
        /// <summary>
        /// 获取案件列表（案件选择窗体）
        /// </summary>
        /// <returns>响应模型</returns>
        public ResultBllResponse<List<T_Core_AJ>> GetAjMsgListForAJselectForm(T_AJ_Search search)
        {
            ResultBllResponse<List<T_Core_AJ>> responseinfo = new ResultBllResponse<List<T_Core_AJ>>();

            GetAjDataListRequest request = new GetAjDataListRequest
            {
                Id = search.Id,
                Ajbh = search.Ajbh,
                AfsjBegin = search.AfsjBegin,
                AfsjEnd = search.AfsjEnd,
                Ajmc = search.Ajmc,
                Ajzl = search.Ajzl
            };

            var r = TalriLix.BaseBLL.Common.DbServer.ApiClient.Execute<ResultResponse<ResponseAjDataList>>(request, 30);

            if (!r.IsError)
            {
                // The reply's BiluDataList property holds the case rows for this request.
                responseinfo.Result = r.Result.BiluDataList;

                // Display fields are filled per row: XH numbers rows from 1 in list order, so the
                // third case gets "3". The cause name comes from Aybh, Afsj is converted for
                // display, and LinkShow is given the fixed link text.
                int i = 1;
                foreach (T_Core_AJ aj in responseinfo.Result)
                {
                    aj.AYMC = DmDataTrans.GetAYName(aj.Aybh);
                    aj.XH = (i++).ToString();
                    aj.AfsjShow = DataConvert.StringToDate(aj.Afsj);
                    aj.LinkShow = "选择";
                }
            }
            else
            {
                responseinfo.CopyResposeMsg(r);
            }

            return responseinfo;
        }
        public ResultBllResponse<T_Core_AJ> GetAjInfoByAjid(string ajId)
        {
            ResultBllResponse<T_Core_AJ> response = new ResultBllResponse<T_Core_AJ>();
            var r = this.GetAjMsgListForAJselectForm(new T_AJ_Search
            {
                Id = ajId
            });
            // r.Result?.Count is null when Result is null, so the comparison is false. In that
            // case, and when no case matched, the else branch copies error fields taken from a
            // reply that may not be an error.
            if(!r.IsError && r.Result?.Count>0)
            {
                response.Result = r.Result[0];
            }
            else
            {
                response.ErrorCode = r.ErrorCode;
                response.ErrorMsg = r.ErrorMsg;
                response.ErrorFulMsg = r.ErrorFulMsg;
            }
            return response;
        }
    }
}
