/*
 * Wraps two server calls for voice data: saving one voice entry and fetching a page of entries for
 * a record. Each request carries one action-log entry with the operation type, the voice module,
 * the software version and the machine's MAC address as terminal id. Failures are logged and
 * turned into a false or null result instead of an exception.
 */
using System;
using System.Collections.Generic;
using Talrilix.Braderio.Bilu.Bll.ServRequest.Voice;
using Talrilix.Model.Voice;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore.Voice
{
    public class NetVoiceBsn
    {
        /// <summary>
        /// Returns true only when the server response has no error. An error response or any
        /// exception is logged and gives false.
        /// </summary>
        public bool SaveVoiceData(T_YY_Data data)
        {
            try
            {
                var dataRequest = new SaveVoiceDataRequest() { VoiceData = data };
                var actionLogInfos = new List<ActionLogInfo>
                {
                    new ActionLogInfo
                    {
                        OperType = ((int)ActionLogInfo.Actions.OperIns).ToString(),
                        OperDesc = "新增语音信息",
                        ModuleType = ((int)ActionLogInfo.Module.ModVoice).ToString(),
                        softVersion = GlobalParam.SoftVersion,
                        terminalId = EnvironmentInfo.GetMacAddress()
                    }
                };
                var voiceDataRsps = DbServer.ApiClient.Execute<BaseResponse>(dataRequest, actionLogInfos, 30);
                if (voiceDataRsps.IsError)
                {
                    Logger.Fatal("调用语音保存接口异常：" + voiceDataRsps.ErrorFulMsg);
                    return false;
                }
                return true;
            }
            catch (Exception exc)
            {
                Logger.Fatal("调用语音保存接口异常：" + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// iTotalCount is set to 0 first, so it stays 0 on every failure path. An empty record id
        /// makes no call and returns null, as do an error response and an exception. Page index and
        /// size travel as strings. On success the total and the list both come from the response.
        /// </summary>
        public List<T_YY_Data> GetVoiceDataList(string biId, int pageIndex, int pageSize, out int iTotalCount)
        {
            iTotalCount = 0;
            try
            {
                if (!string.IsNullOrEmpty(biId))
                {
                    var dataRequest = new GetVoiceDataByBiluIdRequest()
                    { BlId = biId, CurPage = pageIndex.ToString(), PageSize = pageSize.ToString() };
                    var actionLogInfos = new List<ActionLogInfo>
                    {
                        new ActionLogInfo
                        {
                            OperType = ((int)ActionLogInfo.Actions.OperFind).ToString(),
                            OperDesc = "获取语音列表数据",
                            ModuleType = ((int)ActionLogInfo.Module.ModVoice).ToString(),
                            softVersion = GlobalParam.SoftVersion,
                            terminalId = EnvironmentInfo.GetMacAddress()
                        }
                    };
                    var voiceDataRsps =
                        DbServer.ApiClient.Execute<ResultResponse<VoiceDataListResponse>>(dataRequest, actionLogInfos, 30);
                    if (voiceDataRsps.IsError)
                    {
                        Logger.Fatal("调用语音接口异常：" + voiceDataRsps.ErrorFulMsg);
                        return null;
                    }
                    iTotalCount = voiceDataRsps.Result.TotalSize;

                    return voiceDataRsps.Result.VoiceDataList;
                }
            }
            catch (Exception exc)
            {
                Logger.Fatal("调用语音列表接口异常：" + exc.Message);
                return null;
            }

            return null;
        }
    }
}
