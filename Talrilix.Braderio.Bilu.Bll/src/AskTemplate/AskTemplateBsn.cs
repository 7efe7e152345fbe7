/*
 * Reads, saves, deletes and flags question-and-answer templates, choosing per call between a local
 * database through AskTemplateDal when GlobalParam.IsLocalNet is set and a remote service through
 * DbServer.ApiClient otherwise. Each remote call sends a request object plus one ActionLogInfo
 * entry with the operation type, description, module, software version and the terminal's MAC
 * address. On an IsError response it logs ErrorFulMsg and returns null or false. Local saves write
 * the template row, then split its text into lines, pairing each line containing "W~" with the
 * "D~" lines right after it and storing those pairs as question records.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.Model.Enum;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.Braderio.Bilu.Bll.ServRequest.AskTemplate;
using Talrilix.Model.AskTemplate;
using Talrilix.Model.Enum;


namespace Talrilix.Braderio.Bilu.Bll.AskTemplate
{
    /// <summary>
    /// Holds no state; each method creates its own AskTemplateDal or request object, so instances
    /// can be created per call, as LocalAskTemplateBsn does.
    /// </summary>
    public class AskTemplateBsn
    {

        /// <summary>
        /// Returns one page of templates matching search, with the total count in iTotalCount; on a
        /// remote error it returns null and iTotalCount stays 0.
        /// </summary>
        public List<TemplateItem> GetAllAskTemplate(int pageIndex, int pageSize, out int iTotalCount,
            TemplateSearch search)
        {
            // The out parameter must be assigned before the early null return below, so it starts
            // at 0.
            iTotalCount = 0;
            if (GlobalParam.IsLocalNet)
            {
                AskTemplateDal dal = new AskTemplateDal();
                return dal.GetTemplateList(pageIndex, pageSize, out iTotalCount, search);
            }
            // The remote service takes page number and page size as strings, so both are converted
            // here.
            var getAskTemplateDataListRequest = new GetAskTemplateDataListRequest()
            {
                Mbmc = search.Mbmc,
                Mbnr = search.Mbnr,
                Ajlx = search.Ajlx,
                Bllx = search.Bllx,
                Whdx = search.Whdx,
                Mblx = search.Mblx,
                CurPage = pageIndex.ToString(),
                PageSize = pageSize.ToString()
            };
            // Every remote call in this class sends one audit entry like this, differing only in
            // OperType, OperDesc and ModuleType.
            var actionLogList = new List<ActionLogInfo>()
            {
                new ActionLogInfo()
                {
                    OperType = ((int) ActionLogType.query).ToString(),
                    OperDesc = "获取笔录模板列表数据",
                    ModuleType = ((int) ModuleType.Template).ToString(),
                    softVersion = GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                },
            };
            var askTemplateDataListResult = DbServer.ApiClient.Execute<ResultResponse<AskTemplateDataListResponse>>(getAskTemplateDataListRequest,actionLogList);
            if (askTemplateDataListResult.IsError)
            {
                Logger.Fatal("调用案件接口异常：" + askTemplateDataListResult.ErrorFulMsg);
                return null;
            }
            iTotalCount = askTemplateDataListResult.Result.TotalSize;
            return askTemplateDataListResult.Result.AskTemplateDataList;
        }

        /// <summary>
        /// Looks up one template by id: locally through a search on Mbbh taking the first match,
        /// remotely through a by-id request. Returns null when nothing is found locally or the
        /// remote call fails.
        /// </summary>
        public TemplateItem GetAskTemplate(string id)
        {
            List<TemplateItem> templates;
            if (GlobalParam.IsLocalNet)
            {
                var dal = new AskTemplateDal();
                templates = dal.GetTemplateList(new TemplateSearch(){Mbbh = id});
                return templates != null && templates.Count > 0 ? templates[0] : null;
            }
            else
            {
                var getAskTemplateByIdRequest = new GetAskTemplateByIdRequest() { Id = id };
                var actionLogList = new List<ActionLogInfo>()
                {
                    new ActionLogInfo()
                    {
                        OperType = ((int) ActionLogType.query).ToString(),
                        OperDesc = $"读取指定模板数据，笔录模板ID：{id}",
                        ModuleType = ((int) ModuleType.Bilu).ToString(),
                        softVersion = GlobalParam.SoftVersion,
                        terminalId = EnvironmentInfo.GetMacAddress()
                    },
                };
                var getCtionResult = DbServer.ApiClient.Execute<ResultResponse<AskTemplateDataResponse>>(getAskTemplateByIdRequest, actionLogList);
                if (getCtionResult.IsError)
                {
                    Logger.Fatal("调用指定模板数据接口异常：" + getCtionResult.ErrorFulMsg);
                    return null;
                }
                return getCtionResult.Result.TemplateData;
            }
        }

        /// <summary>
        /// Unlike GetAskTemplate, returns the raw remote response so the caller can inspect IsError
        /// and the messages itself; in local mode it returns null, so callers must check for null
        /// first.
        /// </summary>
        public ResultResponse<AskTemplateDataResponse> GetAskTemplateItem(string id)
        {
            if (GlobalParam.IsLocalNet)
            {

                return null;
            }
            else
            {
                var getAskTemplateByIdRequest = new GetAskTemplateByIdRequest() { Id = id };
                var actionLogList = new List<ActionLogInfo>()
                {
                    new ActionLogInfo()
                    {
                        OperType = ((int) ActionLogType.query).ToString(),
                        OperDesc = $"读取指定模板数据，笔录模板ID：{id}",
                        ModuleType = ((int) ModuleType.Bilu).ToString(),
                        softVersion = GlobalParam.SoftVersion,
                        terminalId = EnvironmentInfo.GetMacAddress()
                    },
                };
                return   DbServer.ApiClient
                    .Execute<ResultResponse<AskTemplateDataResponse>>(getAskTemplateByIdRequest, actionLogList);
            }
        }

        /// <summary>
        /// Creates or updates a template; locally the mbbh decides between insert and update,
        /// remotely the server receives the whole TemplateItem in one request. Returns false on a
        /// local exception or a remote error.
        /// </summary>
        public bool SaveOrUpdateAskTemplate(TemplateItem template)
        {
            if (GlobalParam.IsLocalNet)
            {
                return SaveOrUpdateLocal(template);
            }
            else
            {
                var sendRequest = new SaveOrUpdateAskTemplateRequest()
                {
                    TemplateInfo = template
                };
                var actionLogList = new List<ActionLogInfo>()
                {
                    new ActionLogInfo()
                    {
                        // The audit entry is typed as an insert even when the template already has
                        // an mbbh and is being updated.
                        OperType = ((int) ActionLogType.insert).ToString(),
                        OperDesc = "新增问答模板数据",
                        ModuleType = ((int) ModuleType.Template).ToString(),
                        softVersion = GlobalParam.SoftVersion,
                        terminalId = EnvironmentInfo.GetMacAddress()
                    },
                };
                var sendResponse = DbServer.ApiClient.Execute<BaseResponse>(sendRequest, actionLogList);
                //调用结果
                if (sendResponse.IsError)
                {
                    Logger.Fatal("调用新增问答模板数据接口异常：" + sendResponse.ErrorFulMsg);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The local branch of SaveOrUpdateAskTemplate, also used by LocalAskTemplateBsn.
        /// </summary>
        internal bool SaveOrUpdateLocal(TemplateItem template)
        {
            // Any exception, including one from SpitNr when Nr is null, is logged and turned into
            // false, even if the template row was already written.
            try
            {
                var dal = new AskTemplateDal();
                // An empty mbbh marks a new template, which gets a fresh id made of a GUID's 32
                // hex digits with the hyphens removed.
                if (string.IsNullOrEmpty(template.mbbh))
                {
                    var mbbh = Guid.NewGuid().ToString().Replace("-","");
                    // The creator is the cached logged-in user and the timestamp comes from
                    // DateToFourt applied to the current time.
                    var isSuccess = dal.InsertTemplate(mbbh, template.Mbmc, template.Nr,
                        BaseDataCache.Userinfo.UserID,
                        TalriLix.BaseUtils.DataConvert.DateToFourt(DateTime.Now), template.Bllx, template.Whdx, template.Jgdw, template.Ay);
                    var StringList = SpitNr(template.Nr);
                    var SaveQuestionList = BuildQuestionList(StringList,mbbh);
                    // With no question lines the result is that of the template insert alone;
                    // otherwise it is the result of inserting the question and answer rows.
                    if (SaveQuestionList.Count < 1)
                    {
                        return isSuccess;
                    }
                    else
                    {
                        return dal.InsertAnswerAndQuestion(SaveQuestionList);
                    }
                }
                else
                {
                    //修改模板时候删除原表里的相关问答
                    var isSuccess = dal.UpdateTemplate(template.Mbmc, template.Nr,
                        TalriLix.BaseUtils.DataConvert.DateToFourt(DateTime.Now),template.mbbh, template.Bllx, template.Whdx, template.Jgdw, template.Ay);
                    // Old question rows are deleted before the new ones are built, so the stored
                    // questions match the updated Nr and do not pile up across saves.
                    dal.DeleteAnswerAndQuestion(template.mbbh);
                    var StringList = SpitNr(template.Nr);
                    List<T_BLMB_QUESTION> SaveQuestionList = BuildQuestionList(StringList, template.mbbh);
                    if (SaveQuestionList.Count < 1)
                    {
                        return isSuccess;
                    }
                    else
                    {
                        return dal.InsertAnswerAndQuestion(SaveQuestionList);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error("保持笔录到本地库失败：" + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Splits template text into lines: on "\r\n" if the text contains one anywhere, otherwise
        /// on "\n". A trailing line break yields a final empty entry, which BuildQuestionList skips
        /// as a non-question line.
        /// </summary>
        private System.Collections.ArrayList SpitNr(String wdnr) {
            System.Collections.ArrayList StringList = new System.Collections.ArrayList();
            if (wdnr.Contains("\r\n")) {
                StringList = new System.Collections.ArrayList(Regex.Split(wdnr, "\r\n"));
            } else {
                StringList = new System.Collections.ArrayList(Regex.Split(wdnr, "\n"));
            }
            return StringList;
        }

        /// <summary>
        /// Turns the split lines into question records for template mbbh, each with its ordinal sx
        /// and the answer lines that follow it.
        /// </summary>
        private List<T_BLMB_QUESTION> BuildQuestionList(System.Collections.ArrayList StringList,string mbbh)
        {
            // Both patterns match any line containing the marker anywhere, since "[.]*" is a class
            // of literal dots that may match zero times.
            Regex regexQuestion = new Regex("W~[.]*");
            Regex regexAnswer = new Regex("D~[.]*");

            List<T_BLMB_QUESTION> SaveQuestionList = new List<T_BLMB_QUESTION>();
            // indexNumber counts outer loop passes, so sx numbers questions and skipped
            // non-question lines alike, while answer lines consumed by the inner loop are not
            // counted. For ["W~a", "D~b", "D~c", "W~d"] the first question gets sx 1 with answers
            // b and c and the second gets sx 2; with a leading title line they become 2 and 3.
            int indexNumber = 0;
            for (int i = 0; i < StringList.Count; i++)
            {
                indexNumber++;
                string line = StringList[i].ToString();
                if (regexQuestion.IsMatch(line))
                {
                    var aqModel = new T_BLMB_QUESTION();
                    aqModel.mbbh = mbbh;
                    aqModel.sx = indexNumber;
                    aqModel.nr = line;
                    // Lines after the question are read while they hold the answer marker; i is
                    // advanced with them so the outer loop resumes after the last answer.
                    int indexNumberAnswer = i + 1;
                    if (indexNumberAnswer < StringList.Count)
                    {
                        string answerString = StringList[indexNumberAnswer].ToString();
                        // A line holding both "W~" and "D~" is taken as an answer here; the first
                        // non-answer line ends the run and is examined again by the outer loop.
                        while (regexAnswer.IsMatch(answerString))
                        {
                            indexNumberAnswer++;
                            i++;
                            aqModel.answerList.Add(answerString);
                            // Stops at the end of the list so the next index is never read past
                            // Count.
                            if (indexNumberAnswer >= StringList.Count)
                            {
                                break;
                            }
                            answerString = StringList[indexNumberAnswer].ToString();
                        }
                    }
                   
                    // A question with no following answer lines is still saved, with no answers
                    // added.
                    SaveQuestionList.Add(aqModel);
                }

            }
            return SaveQuestionList;
        }

        /// <summary>
        /// Favourite state is only kept remotely: in local mode nothing is sent and false is
        /// returned, the same value a failed remote update gives.
        /// </summary>
        public bool UpdateAskTemplateFavState(string templateId, string state)
        {
            if (GlobalParam.IsLocalNet)
            {
                //本地环境不用该该更新模板收藏状态
                return false;
            }
            else
            {
                var updateAskTemplateFavStateRequest = new UpdateAskTemplateFavStateRequest()
                {
                    Id = templateId,
                    State = state
                };
                var actionLogList = new List<ActionLogInfo>()
                {
                    new ActionLogInfo()
                    {
                        OperType = ((int) ActionLogType.update).ToString(),
                        OperDesc = "更新模板收藏状态",
                        ModuleType = ((int) ModuleType.Template).ToString(),
                        softVersion = GlobalParam.SoftVersion,
                        terminalId = EnvironmentInfo.GetMacAddress()
                    },
                };
                var updateResult = DbServer.ApiClient.Execute<BaseResponse>(updateAskTemplateFavStateRequest,actionLogList);
                //调用结果
                if (updateResult.IsError)
                {
                    Logger.Fatal("调用更新模板收藏状态接口异常：" + updateResult.ErrorFulMsg);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Same flow as UpdateAskTemplateFavState with a share-state request; local mode again
        /// returns false without sending anything.
        /// </summary>
        public bool UpdateAskTemplateShareState(string templateId, string state)
        {
            if (GlobalParam.IsLocalNet)
            {
                //本地环境不用该该更新模板分享状态
                return false;
            }
            else
            {
                var updateAskTemplateShareStateRequest = new UpdateAskTemplateShareStateRequest()
                {
                    Id = templateId,
                    State = state
                };
                var actionLogList = new List<ActionLogInfo>()
                {
                    new ActionLogInfo()
                    {
                        OperType = ((int) ActionLogType.update).ToString(),
                        OperDesc = "更新模板分享状态",
                        ModuleType = ((int) ModuleType.Template).ToString(),
                        softVersion = GlobalParam.SoftVersion,
                        terminalId = EnvironmentInfo.GetMacAddress()
                    },
                };
                var updateResult = DbServer.ApiClient.Execute<BaseResponse>(updateAskTemplateShareStateRequest,actionLogList);
                //调用结果
                if (updateResult.IsError)
                {
                    Logger.Fatal("调用更新模板分享状态接口异常：" + updateResult.ErrorFulMsg);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Deletes a template by id; the local path returns the DAL's result directly, with no
        /// audit entry and no logging of its own.
        /// </summary>
        public bool DeleteAskTemplate(string templateId)
        {
            if (GlobalParam.IsLocalNet)
            {
                var dal = new AskTemplateDal();
                return dal.DeleteTemplateRecordSql(templateId);
            }
            else
            {
                var deleteAskTemplateRequest = new DeleteAskTemplateRequest()
                {
                    Id = templateId
                };
                var actionLogList = new List<ActionLogInfo>()
                {
                    new ActionLogInfo()
                    {
                        OperType = ((int) ActionLogType.delete).ToString(),
                        OperDesc = "删除模板",
                        ModuleType = ((int) ModuleType.Template).ToString(),
                        softVersion = GlobalParam.SoftVersion,
                        terminalId = EnvironmentInfo.GetMacAddress()
                    },
                };
                var delResult = DbServer.ApiClient.Execute<BaseResponse>(deleteAskTemplateRequest, actionLogList);
                //调用结果
                if (delResult.IsError)
                {
                    Logger.Fatal("调用删除模板接口异常：" + delResult.ErrorFulMsg);
                    return false;
                }
                return true;
            }
        }

    }
}
