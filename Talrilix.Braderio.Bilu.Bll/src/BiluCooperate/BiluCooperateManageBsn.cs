/*
 * Wraps calls to a remote collaboration service. Most methods first check GlobalParam.IsLocalNet,
 * then build one request object from their arguments and a one-entry ActionLogInfo list describing
 * the operation. They send both through DbServer.ApiClient.Execute, typed to the expected
 * ResultResponse. Errors flagged by IsError are written with Logger.Fatal and turned into false,
 * null or a count of 0 instead of being thrown, so callers must check every return value. The
 * class has no fields and shares only static GlobalParam, EnvironmentInfo and DbServer.ApiClient
 * state, so its methods need no particular call order.
 */
using Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.Model.Enum;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using System;
using System.Collections.Generic;
using Talrilix.Model;
using Talrilix.Model.BiluCooperate;
using Talrilix.Model.Enum;

namespace Talrilix.Braderio.Bilu.Bll.BiluCooperate
{
    /// <summary>
    /// Stateless, so one instance can serve any number of calls. The value returned when IsLocalNet
    /// is set differs by method: AddNotice, UpdateCooperate and DeleteCooperate report true, the
    /// queries and AddCooperate return null, and the two file methods return false.
    /// CheckCooperateAuth and UpdateCooperateState have no IsLocalNet check at all and call the
    /// service anyway.
    /// </summary>
    public class BiluCooperateManageBsn
    {
        /// <summary>
        /// 修改笔录协同公告
        /// </summary>
        /// <param name="id">公告数据ID</param>
        /// <param name="content">公告内容</param>
        /// <returns></returns>
        public bool AddNotice(string id, string content)
        {
            // When IsLocalNet is set, no request is sent and success is reported, so a caller
            // cannot tell a skipped call from a saved notice.
            if (GlobalParam.IsLocalNet)
            {
                return true;
            }
            // Only the notice id and the new text are sent; the server decides what the id refers
            // to.
            AddNoticeRequest apiReq = new AddNoticeRequest
            {
                id = id,
                content = content
            };

            // The log entry travels with the request into Execute. OperType, ModuleType and the
            // enum-to-int-to-string conversion follow the same pattern in every method here;
            // terminalId is whatever EnvironmentInfo.GetMacAddress returns at call time.
            List<ActionLogInfo> logList = new List<ActionLogInfo>
            {
                new ActionLogInfo()
                {
                    // The enum is cast to int and then formatted, so the log carries the numeric
                    // code as a string, not the enum name.
                    OperType = ((int)ActionLogType.query).ToString(),
                    OperDesc = "专案笔录协同发布公告",
                    ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                    softVersion =  GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };

            // The response body is typed as a string dictionary, but this method only reads
            // IsError, so the dictionary contents are discarded.
            ResultResponse<Dictionary<string, string>> returnResult =
                DbServer.ApiClient.Execute<ResultResponse<Dictionary<string, string>>>(apiReq, logList);
            // IsError is the only failure signal checked; the method relies on Execute always
            // returning a response object.
            if (returnResult.IsError)
            {
                // The message, ErrorFulMsg and ErrorCode are concatenated with no separator; for
                // example, a message "timeout" with code "500" is logged as "…:timeout500".
                Logger.Fatal("协同公告修改失败:" + returnResult.ErrorFulMsg + returnResult.ErrorCode);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 查询协同所有公告列表数据
        /// </summary>
        /// <param name="xtId"></param>
        /// <returns></returns>
        public QueryNoticeResponse GetNoticesList(string xtId)
        {
            // Returning null here means callers cannot distinguish local-net mode from a failed
            // query.
            if (GlobalParam.IsLocalNet)
            {
                return null;
            }
            // The collaboration id is sent in the request's id field.
            QueryNoticeRequest apiReq = new QueryNoticeRequest
            {
                id = xtId
            };

            List<ActionLogInfo> logList = new List<ActionLogInfo>
            {
                new ActionLogInfo()
                {
                    OperType = ((int)ActionLogType.query).ToString(),
                    OperDesc = "查询协同公告数据",
                    ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                    softVersion =  GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };

            // On success the whole QueryNoticeResponse is handed back unchanged, with no filtering
            // or copying here.
            ResultResponse<QueryNoticeResponse> returnResult =
                DbServer.ApiClient.Execute<ResultResponse<QueryNoticeResponse>>(apiReq, logList);
            if (returnResult.IsError)
            {
                Logger.Fatal("查询协同公告数据失败:" + returnResult.ErrorFulMsg + returnResult.ErrorCode);
                return null;
            }
            // May still be null if the service reports success with no result body; callers should
            // check before use.
            return returnResult.Result;

        }
        /// <summary>
        /// 发起专案笔录协同
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Dictionary<string,string> AddCooperate(CooperateModel model)
        {
            // Returns null in local-net mode, the same value as a failed call, so callers must
            // treat null as "not created".
            if (GlobalParam.IsLocalNet)
            {
                return null;
            }
            // Copies six fields from the model. The model's id is not copied, because the server
            // is expected to assign one; UpdateCooperate differs from this only by sending the id.
            AddCooperateRequest apiReq = new AddCooperateRequest
            {
                caseId = model.caseId,
                caseName = model.caseName,
                caseNumber = model.caseNumber,
                cooperateName = model.cooperateName,
                director = model.director,
                participants = model.participants
            };

            List<ActionLogInfo> logList = new List<ActionLogInfo>
            {
                new ActionLogInfo()
                {
                    // Logged as an insert, unlike the query-type entries used by the read methods.
                    OperType = ((int)ActionLogType.insert).ToString(),
                    OperDesc = "新增专案笔录协同信息",
                    ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                    softVersion =  GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };

            // The returned dictionary is passed back to the caller unchanged; any keys in it, such
            // as a new id, come from the server.
            ResultResponse<Dictionary<string, string>> returnResult =
                DbServer.ApiClient.Execute<ResultResponse<Dictionary<string, string>>>(apiReq, logList);
            if (returnResult.IsError)
            {
                Logger.Fatal("发起协同失败:" + returnResult.ErrorFulMsg + returnResult.ErrorCode);
                return null;
            }
            // Null on failure or in local-net mode; otherwise whatever dictionary the service
            // returned.
            return returnResult.Result;
        }

        /// <summary>
        /// 修改专案笔录协同信息
        /// </summary>
        /// <param name="model">协同信息</param>
        /// <returns></returns>
        public bool UpdateCooperate(CooperateModel model )
        {
            // As with AddNotice, local-net mode reports success without sending anything.
            if (GlobalParam.IsLocalNet)
            {
                return true;
            }
            // Reuses AddCooperateRequest. Setting id here is the only difference from the request
            // built in AddCooperate, so keeping the two field lists in step matters when the model
            // gains fields.
            AddCooperateRequest apiReq = new AddCooperateRequest
            {
                id = model.id,
                caseId = model.caseId,
                caseName = model.caseName,
                caseNumber = model.caseNumber,
                cooperateName = model.cooperateName,
                director = model.director,
                participants = model.participants
            };

            List<ActionLogInfo> logList = new List<ActionLogInfo>
            {
                new ActionLogInfo()
                {
                    // Logged with the update operation type.
                    OperType = ((int)ActionLogType.update).ToString(),
                    OperDesc = "修改专案笔录协同信息",
                    ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                    softVersion =  GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };

            // Only IsError is inspected; the dictionary body of the response is ignored.
            ResultResponse<Dictionary<string, string>> returnResult =
                DbServer.ApiClient.Execute<ResultResponse<Dictionary<string, string>>>(apiReq, logList);
            if (returnResult.IsError)
            {
                Logger.Fatal("修改协同失败:" + returnResult.ErrorFulMsg + returnResult.ErrorCode);

                return false;
            }
            return true;
        }
        /// <summary>
        ///删除笔录协同
        /// </summary>
        /// <param name="xtId"></param>
        /// <returns></returns>
        public bool DeleteCooperate(string xtId)
        {
            // Local-net mode reports the deletion as done without contacting the service.
            if (GlobalParam.IsLocalNet)
            {
                return true;
            }
            // Only the id is sent. Any check for existing records or files, as
            // CheckExistBiluOrFile offers, is left to the caller before this call.
            DeleteCooperateRequest apiReq = new DeleteCooperateRequest
            {
                id = xtId
            };

            List<ActionLogInfo> logList = new List<ActionLogInfo>
            {
                new ActionLogInfo()
                {
                    // Logged with the delete operation type.
                    OperType = ((int)ActionLogType.delete).ToString(),
                    OperDesc = "删除专案笔录协同信息",
                    ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                    softVersion =  GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };
            //执行
            ResultResponse<Dictionary<string, string>> returnResult =
                DbServer.ApiClient.Execute<ResultResponse<Dictionary<string, string>>>(apiReq, logList);
            // A failed deletion is logged and reported as false; nothing is retried.
            if (returnResult.IsError)
            {
                Logger.Fatal("删除协同失败:" + returnResult.ErrorFulMsg + returnResult.ErrorCode);

                return false;
            }
            return true;
        }
        /// <summary>
        /// 查询笔录协同信息
        /// </summary>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页多少条</param>
        /// <param name="iTotalCount">查询总记录数</param>
        /// <param name="search">协同查询条件</param>
        /// <returns></returns>
        public List<CooperateModel> GetCooperateDataList(int pageIndex, int pageSize, out int iTotalCount, Talrilix.Model.Bilu.Entity.T_Cooperate_Search search)
        {
            // The out parameter must be assigned before any return, including the local-net early
            // exit below, so it is set to 0 first.
            iTotalCount = 0;
            // In local-net mode the caller receives null with a total of 0.
            if (GlobalParam.IsLocalNet)
            {
                return null;
            }

            // Maps the search entity's fields onto the request one-to-one; for example,
            // search.Ajbh becomes caseNumber and search.AfsjBegin becomes caseStartTime. pageIndex
            // is passed unchanged as curPage, so whether pages start at 0 or 1 is decided by the
            // caller and server, not here.
            QueryCooperateRequest apiReq = new QueryCooperateRequest
            {
                caseNumber = search.Ajbh,
                caseName = search.Ajmc,
                caseStartTime = search.AfsjBegin,
                caseEndTime = search.AfsjEnd,
                cooperateName = search.CooperateName,
                director = search.Director,
                participants = search.Participants,
                curPage = pageIndex,
                pageSize = pageSize
            };

            List<ActionLogInfo> logList = new List<ActionLogInfo>
            {
                new ActionLogInfo()
                {
                    OperType = ((int)ActionLogType.query).ToString(),
                    OperDesc = "获取专案协同列表数据",
                    ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                    softVersion =  GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };

            // The response carries both the page of rows and the overall count, which is why the
            // count comes back through an out parameter.
            ResultResponse<QueryCooperateResponse> returnResult =
                DbServer.ApiClient.Execute<ResultResponse<QueryCooperateResponse>>(apiReq, logList);
            // On error the count is reset to 0 and null is returned, so a paging control sees zero
            // records.
            if (returnResult.IsError)
            {
                Logger.Fatal("加载协同数据失败:" + returnResult.ErrorFulMsg + returnResult.ErrorCode);
                iTotalCount = 0;
                return null;
            }
            // This reads Result directly, so a success response without a body would throw at the
            // next line.
            QueryCooperateResponse result = returnResult.Result;
            // totalSize is the total across all pages, not the size of the returned list; for
            // example, page 2 of size 10 over 25 records gives a list of 10 and a total of 25.
            iTotalCount = result.totalSize;
            return result.blxtList;
        }

        /// <summary>
        /// 查询笔录协同文件数据
        /// </summary>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">每页多少条</param>
        /// <param name="iTotalCount">查询总记录数</param>
        /// <param name="xtId">协同ID</param>
        /// <returns></returns>
        public List<CooperateFileModel> GetCooperateFileDataList(int pageIndex, int pageSize, out int iTotalCount, string xtId)
        {
            // Set to 0 up front for the same reason as in GetCooperateDataList: the out parameter
            // must be assigned on every path.
            iTotalCount = 0;
            if (GlobalParam.IsLocalNet)
            {
                return null;
            }
            // Paging here uses the collaboration id alone as the filter, with curPage and pageSize
            // passed through unchanged.
            QueryCooperateFilesRequest apiReq = new QueryCooperateFilesRequest
            {
                xtId = xtId,
                curPage = pageIndex,
                pageSize = pageSize
            };

            List<ActionLogInfo> logList = new List<ActionLogInfo>
            {
                new ActionLogInfo()
                {
                    OperType = ((int)ActionLogType.query).ToString(),
                    OperDesc = "获取专案协同文件列表数据",
                    ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                    softVersion =  GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };

            // Handled the same way as the record list: on error the count becomes 0 and the method
            // returns null.
            ResultResponse<QueryCooperateFilesResponse> returnResult =
                DbServer.ApiClient.Execute<ResultResponse<QueryCooperateFilesResponse>>(apiReq, logList);
            if (returnResult.IsError)
            {
                Logger.Fatal("加载协同文件列表数据失败:" + returnResult.ErrorFulMsg + returnResult.ErrorCode);
                iTotalCount = 0;
                return null;
            }
            // totalSize is the total number of files, while fileList holds only the requested
            // page.
            QueryCooperateFilesResponse result = returnResult.Result;
            iTotalCount = result.totalSize;
            return result.fileList;
        }
        /// <summary>
        /// 查询协同邀请列表数据
        /// </summary>
        /// <param name="xtId"></param>
        /// <returns></returns>
        public List<Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate.InvitationsState> GetCooperateInvitationsList(string xtId)
        {
            // Null is returned both in local-net mode and on error.
            if (GlobalParam.IsLocalNet)
            {
                return null;
            }
            // Only the collaboration id is sent; the invitation list is returned without paging.
            QueryCooperateInvitationsRequest apiReq = new QueryCooperateInvitationsRequest
            {
                xtId = xtId,
            };

            List<ActionLogInfo> logList = new List<ActionLogInfo>
            {
                new ActionLogInfo()
                {
                    OperType = ((int)ActionLogType.query).ToString(),
                    OperDesc = "获取协同邀请列表数据",
                    ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                    softVersion =  GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };

            ResultResponse<QueryCooperateInvitationsResponse> returnResult =
                DbServer.ApiClient.Execute<ResultResponse<QueryCooperateInvitationsResponse>>(apiReq, logList);
            if (returnResult.IsError)
            {
                Logger.Fatal("加载协同邀请列表数据失败:" + returnResult.ErrorFulMsg + returnResult.ErrorCode);
                return null;
            }
            // Reads invitations off Result without a null check, so a success response with no
            // body would throw here.
            return returnResult.Result.invitations;
        }
        /// <summary>
        /// 查询协同民警在线状态
        /// </summary>
        /// <param name="xtId"></param>
        /// <returns></returns>
        public QueryOnlineStateResponse GetCooperateOnlileStateList(string xtId)
        {
            // Local-net mode returns null, like the other query methods.
            if (GlobalParam.IsLocalNet)
            {
                return null;
            }
            QueryOnlineStateRequest apiReq = new QueryOnlineStateRequest
            {
                xtId = xtId
            };

            List<ActionLogInfo> logList = new List<ActionLogInfo>
            {
                new ActionLogInfo()
                {
                    OperType = ((int)ActionLogType.query).ToString(),
                    OperDesc = "查询协同民警在线状态",
                    ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                    softVersion =  GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };

            // The whole response object is returned, so the caller reads the state list from it
            // directly.
            ResultResponse<QueryOnlineStateResponse> returnResult =
                DbServer.ApiClient.Execute<ResultResponse<QueryOnlineStateResponse>>(apiReq, logList);
            if (returnResult.IsError)
            {
                Logger.Fatal("查询协同民警在线状态出错:" + returnResult.ErrorFulMsg + returnResult.ErrorCode);
                return null;
            }
            // Null on error; otherwise the response as deserialized, with no copy made.
            return returnResult.Result;
        }
        /// <summary>
        /// 检查协同是否存在笔录或附件
        /// </summary>
        /// <param name="xtid"></param>
        public ResultResponse<Dictionary<string, string>> CheckExistBiluOrFile(string xtid)
        {
            // Local-net mode returns null rather than a ResultResponse, so callers must check for
            // null before reading IsError.
            if (GlobalParam.IsLocalNet)
            {
                return null;
            }
            // The request property is named Xtid here, while other requests in this class use id
            // or xtId.
            CheckExistBiluOrFileRequest apiReq = new CheckExistBiluOrFileRequest
            {
                Xtid = xtid
            };

            List<ActionLogInfo> logList = new List<ActionLogInfo>
            {
                new ActionLogInfo()
                {
                    // The log entry uses the delete operation type even though this call only
                    // checks.
                    OperType = ((int)ActionLogType.delete).ToString(),
                    OperDesc = "检查协同是否存在笔录或附件",
                    ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                    softVersion =  GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };
            // Unlike the other methods, the raw ResultResponse is returned without checking
            // IsError or logging, so interpreting success, failure and the dictionary is left
            // entirely to the caller.
            return DbServer.ApiClient.Execute<ResultResponse<Dictionary<string, string>>>(apiReq, logList);

        }
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool UploadCooperateFile(string xtId, FileItem item)
        {
            // Local-net mode returns false, the same value as a failed upload.
            if (GlobalParam.IsLocalNet)
            {
                return false;
            }
            // The request is built with property assignments instead of an initializer; the
            // outcome is the same.
            UploadCooperateFileRequest apiReq = new UploadCooperateFileRequest();
            apiReq.xtId = xtId;
            // A fresh single-element list wraps the one FileItem, so each call uploads exactly one
            // file.
            apiReq.FileItems = new List<FileItem>();
            apiReq.FileItems.Add(item);

            List<ActionLogInfo> logList = new List<ActionLogInfo>
            {
                new ActionLogInfo()
                {
                    OperType = ((int)ActionLogType.query).ToString(),
                    OperDesc = "上传文件",
                    ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                    softVersion =  GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };
            // Only IsError decides the boolean result; the dictionary body is not read.
            ResultResponse<Dictionary<string, string>> returnResult =
                DbServer.ApiClient.Execute<ResultResponse<Dictionary<string, string>>>(apiReq, logList);
            if (returnResult.IsError)
            {
                Logger.Fatal("上传文件失败:" + returnResult.ErrorFulMsg + returnResult.ErrorCode);
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="fileIds"></param>
        /// <returns></returns>
        public bool DeleteCooperateFile(string[] fileIds)
        {
            // As with uploads, local-net mode returns false, not the true used by DeleteCooperate.
            if (GlobalParam.IsLocalNet)
            {
                return false;
            }
            // The id array is passed as given; a null or empty array is not checked here and goes
            // to the service as is.
            DeleteCooperateFilesRequest apiReq = new DeleteCooperateFilesRequest
            {
                ids = fileIds
            };

            List<ActionLogInfo> logList = new List<ActionLogInfo>
            {
                new ActionLogInfo()
                {
                    OperType = ((int)ActionLogType.delete).ToString(),
                    OperDesc = "删除文件",
                    ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                    softVersion =  GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };
            // All the ids go in one request, so a single true or false covers the whole batch.
            ResultResponse<Dictionary<string, string>> returnResult =
            DbServer.ApiClient.Execute<ResultResponse<Dictionary<string, string>>>(apiReq, logList);
            if (returnResult.IsError)
            {
                Logger.Fatal("删除文件失败:" + returnResult.ErrorFulMsg + returnResult.ErrorCode);
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 查询权限
        /// </summary>
        /// <param name="xtid"></param>
        /// <returns></returns>
        public int CheckCooperateAuth(string xtid)
        {
            // There is no IsLocalNet check here; the call is always attempted, and any exception
            // is turned into -1 by the catch.
            try
            {
                // The collaboration id is sent as xtId.
                QueryCooperateAuthRequest apiReq = new QueryCooperateAuthRequest
                {
                    xtId = xtid
                };

                List<ActionLogInfo> logList = new List<ActionLogInfo>
                {
                    new ActionLogInfo()
                    {
                        OperType = ((int)ActionLogType.query).ToString(),
                        OperDesc = "查询协同权限",
                        ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                        softVersion =  GlobalParam.SoftVersion,
                        terminalId = EnvironmentInfo.GetMacAddress()
                    }
                };

                // Unlike the other methods, IsError is not checked: the outcome is carried in
                // ErrorCode.
                ResultResponse<Dictionary<string, string>> returnResult =
                        DbServer.ApiClient.Execute<ResultResponse<Dictionary<string, string>>>(apiReq, logList);
                // ErrorCode is parsed as an int and returned as the result; for example, "2"
                // becomes 2. A null or non-numeric code makes int.Parse throw, which the catch
                // below turns into -1.
                return int.Parse(returnResult.ErrorCode);

            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace, before -1 is
                // returned.
                Logger.Fatal("查询协同权限异常：" + ex.Message);
                return -1;
            }
        }
        /// <summary>
        /// 更新协同邀请状态
        /// </summary>
        /// <param name="state"></param>
        /// <param name="xtId"></param>
        /// <returns></returns>
        public bool UpdateCooperateState(string state, string xtId)
        {
            // Also has no IsLocalNet check. Exceptions from building, sending or reading the
            // response are caught and reported as false.
            try
            {
                // The xtId argument goes into the request's id field, and the state string is sent
                // as given without validation here.
                UpdateInvitationStateRequest apiReq = new UpdateInvitationStateRequest
                {
                    id = xtId,
                    state = state
                };

                List<ActionLogInfo> logList = new List<ActionLogInfo>
                {
                    new ActionLogInfo()
                    {
                        OperType = ((int)ActionLogType.update).ToString(),
                        OperDesc = "更新协同邀请状态",
                        ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                        softVersion =  GlobalParam.SoftVersion,
                        terminalId = EnvironmentInfo.GetMacAddress()
                    }
                };

                // The response is deserialized as ResultResponse<QueryNoticeResponse>, but only
                // IsError is read, so the body type has no effect on the result.
                ResultResponse<QueryNoticeResponse> returnResult =
                    DbServer.ApiClient.Execute<ResultResponse<QueryNoticeResponse>>(apiReq, logList);
                // Service-reported failure and thrown exceptions both end as false, each logged
                // separately.
                if (returnResult.IsError)
                {
                    Logger.Fatal("更新协同邀请状态出错:" + returnResult.ErrorFulMsg + returnResult.ErrorCode);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Same log prefix as the IsError branch, so the two failure paths can only be told
                // apart by the rest of the message.
                Logger.Fatal("更新协同邀请状态出错：" + ex.Message);
                return false;
            }

        }
        /// <summary>
        /// 获取笔录内容通过笔录ID
        /// </summary>
        /// <param name="biluId"></param>
        /// <returns></returns>
        public string GetBiluContentById(string biluId)
        {

            // Local-net mode returns null, the same value as a failed lookup.
            if (GlobalParam.IsLocalNet)
            {
                return null;
            }
            GetBiluContentByIdRequest apiReq = new GetBiluContentByIdRequest
            {
                biluId = biluId
            };

            List<ActionLogInfo> logList = new List<ActionLogInfo>
            {
                new ActionLogInfo()
                {
                    OperType = ((int)ActionLogType.query).ToString(),
                    OperDesc = "查询笔录内容出错",
                    ModuleType = ((int)ModuleType.BLCooperate).ToString(),
                    softVersion =  GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };

            // The response is typed as BiluContentResponse, and only its Content field is used.
            ResultResponse<BiluContentResponse> returnResult =
                DbServer.ApiClient.Execute<ResultResponse<BiluContentResponse>>(apiReq, logList);
            if (returnResult.IsError)
            {
                Logger.Fatal("查询笔录内容出错:" + returnResult.ErrorFulMsg + returnResult.ErrorCode);
                return null;
            }
            // Content is read from Result without a null check; on success the string is returned
            // as delivered, which may itself be null or empty.
            return returnResult.Result.Content;
        }
    }
}
