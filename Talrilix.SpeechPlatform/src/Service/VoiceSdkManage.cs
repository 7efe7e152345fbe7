/*
 * Wraps the native VoiceSdk jASR calls in static methods that report failures through an out
 * errMsg instead of exceptions. The expected order is StartEngineService with an address, then
 * StartSession to get a handle for the freetalk capability. Audio chunks then go into that handle
 * through repeated GetRecognizeData calls, followed by StopSession and finally StopEngineService.
 * SDK error codes are turned into text through EnumHelper.GetEnumDescription. The class keeps no
 * state besides the capability name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using Talrilix.SpeechPlatform.Model;
using TalriLix.BaseUtils;
using System.Management;
using Talrilix.SpeechPlatform.Utils;
using static Talrilix.SpeechPlatform.Model.VoiceSdk;

namespace Talrilix.SpeechPlatform.Service
{
    class VoiceSdkManage
    {
        /// <summary>
        /// This capability name is passed to every session start.
        /// </summary>
        private const String _capabilityName = "freetalk";
        /// <summary>
        /// 启动引擎服务
        /// </summary>
        /// <returns></returns>
        public static bool StartEngineService(String address, out String errMsg)
        {
            _jASR_ErrCode rt = _jASR_ErrCode.JASR_ERR_NONE;
            try
            {
                rt = VoiceSdk.jASR_Init(address);
                if (rt != _jASR_ErrCode.JASR_ERR_NONE)
                {
                    // An already-initialised engine only logs a warning and falls through to
                    // success, so calling start again without a stop still returns true.
                    if (rt == _jASR_ErrCode.JASR_ERR_ALREADY_INIT)
                    {
                        Logger.Warn("[捷通语音]初始化引擎服务异常，上次反初始化未成功。");
                    }
                    else
                    {
                        // Any other non-zero code returns false with the code's description as
                        // errMsg.
                        errMsg = EnumHelper.GetEnumDescription(rt);
                        return false;
                    }
                }

                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("[捷通语音]初始化引擎服务异常：" + ex.Message);
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 创建一个会话
        /// </summary>
        /// <returns></returns>
        public static IntPtr StartSession(out String errMsg)
        {
            _jASR_ErrCode rt = _jASR_ErrCode.JASR_ERR_NONE;
            try
            {
                IntPtr session = IntPtr.Zero;
                // The SDK fills session by reference. On failure the handle is returned as the SDK
                // left it, together with error text, so errMsg rather than the pointer tells
                // whether the call succeeded.
                rt = VoiceSdk.jASR_SessionStart(_capabilityName, ref session);
                if (rt != _jASR_ErrCode.JASR_ERR_NONE)
                {
                    errMsg = EnumHelper.GetEnumDescription(rt);
                    return session;
                }

                //音频来源
                rt = VoiceSdk.jASR_SetParam(session, _jASR_ParamKey.JASR_PARAM_AUDIOFORMAT, (IntPtr)(int)_jASR_AudioFormat.INPUT_AUDIO_FORMAT_PCM_S16LE_16k_MONO);
                
                //选择返回会话
                rt = VoiceSdk.jASR_SetParam(session, _jASR_ParamKey.JASR_PARAM_RESULT_TYPE, (IntPtr)(int)_jASR_RESULT.JASR_RESULT_TYPE_BEST);
               
                // rt is reassigned by each SetParam call in this block, so the check below sees
                // only the result of the final stream-mode call, whose two flags are combined with
                // a bitwise OR.
                rt = VoiceSdk.jASR_SetParam(session, _jASR_ParamKey.JASR_PARAM_ADD_PUNC, (IntPtr)(int)_jASR_ADD_PUNC.ADD_PUNC_ENABLE);
                //设置首静音时间
                rt = VoiceSdk.jASR_SetParam(session, _jASR_ParamKey.JASR_PARAM_VAD_HEAD, (IntPtr)1800000);
                //设置流识别模式
                rt = VoiceSdk.jASR_SetParam(session, _jASR_ParamKey.JASR_PARAM_STREAM, (IntPtr)(int)(_jASR_PARAM_STREAM.STREAM_RECOG_START | _jASR_PARAM_STREAM.SINGLE_SENTENCE_MODE));

                if (rt != _jASR_ErrCode.JASR_ERR_NONE)
                {
                    // On a parameter failure the session is stopped before Zero is returned, so
                    // the caller gets no live handle.
                    VoiceSdk.jASR_SessionStop(session);
                    errMsg = EnumHelper.GetEnumDescription(rt);
                    return IntPtr.Zero;
                }

                errMsg = "";
                return session;
            }
            catch (Exception ex)
            {
                Logger.Error("[捷通语音]创建会话异常：" + ex.Message);
                errMsg = ex.Message;
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// 获取识别结果
        /// </summary>
        /// <param name="session"></param>
        public static Dictionary<String, String> GetRecognizeData(IntPtr session, byte[] dataBuffer, int dataOver, out String errMsg)
        {

            _jASR_ErrCode rt = _jASR_ErrCode.JASR_ERR_NONE;
            // Error paths return this dictionary without keys, while success always adds "result"
            // and "starttime". Callers must therefore check errMsg before indexing, or the lookup
            // throws KeyNotFoundException.
            Dictionary<String, String> RecogResult = new Dictionary<string, string>();
            try
            {
                String result = "";
                int status = 0;
                int starttime = 0;
                // The whole buffer is sent in one call, with dataOver passed through unchanged;
                // status is filled by reference.
                rt = VoiceSdk.jASR_RecognizeStream(session, dataBuffer, dataBuffer.Length, dataOver, ref status);
                // A result is read only when the call succeeds and status has the bit worth 2 set.
                // For example, a status of 2 or 3 reads a result, while 1 does not.
                if ((_jASR_ErrCode.JASR_ERR_NONE == rt) && (0 != (status & 2)))
                {
                    IntPtr recogResultHandle = IntPtr.Zero;
                    rt = VoiceSdk.jASR_GetRecogResult(session, ref recogResultHandle);
                    if (rt != _jASR_ErrCode.JASR_ERR_NONE)
                    {
                        // A failed result fetch stops the session, so the handle cannot be used
                        // for further chunks.
                        VoiceSdk.jASR_SessionStop(session);
                        Logger.Warn("[捷通语音]获取识别结果异常：" + rt);
                        errMsg = "获取识别结果异常：" + rt;
                        return RecogResult;
                    }

                    // Only the first segment and its first sentence are copied out of native
                    // memory with PtrToStructure.
                    _jASR_RecogResult recogResult = (_jASR_RecogResult)Marshal.PtrToStructure(recogResultHandle, typeof(_jASR_RecogResult));
                    object temp = Marshal.PtrToStructure(recogResult.sFreetalkResult.pSegmentList, typeof(_jASR_Freetalk_Segment));
                    _jASR_Freetalk_Segment segment = (_jASR_Freetalk_Segment)temp;
                    // The segment's start time is returned as the "starttime" string.
                    starttime = segment.nStartTime;
                    Logger.Info(starttime.ToString());
                    _jASR_Freetalk_Sentence sen = (_jASR_Freetalk_Sentence)Marshal.PtrToStructure(segment.pSentenceResults, typeof(_jASR_Freetalk_Sentence));

                    byte[] name = System.Text.Encoding.Unicode.GetBytes(Marshal.PtrToStringUni(sen.pszText));
                    result = System.Text.Encoding.UTF8.GetString(name);
                    // The text is cut at the first NUL character, so "ab\0cd" becomes "ab".
                    if (result.Contains("\0"))
                        result = result.Substring(0, result.IndexOf('\0'));

                    Logger.Info("识别结果：" + session);
                    // The native result is freed after its text has been copied into a managed
                    // string, so no pointer from recogResult is used after this.
                    VoiceSdk.jASR_FreeRecogResult(session, ref recogResultHandle);
                }
                else
                {
                    // With no result and no error, the method returns "result" as an empty string
                    // and "starttime" as "0".
                    Logger.Info("无识别结果" + status + "_" + rt);
                    if (rt != _jASR_ErrCode.JASR_ERR_NONE)
                    {
                        Logger.Warn("[捷通语音]识别语音流异常：" + rt);
                        errMsg = "识别语音流异常：" + rt;
                        return RecogResult;
                    }
                }

                errMsg = "";
                RecogResult.Add("result", result);
                RecogResult.Add("starttime", starttime.ToString());
                return RecogResult;
            }
            catch (System.Threading.ThreadAbortException)
            {
                // A thread abort during streaming returns an empty result with no error text, so
                // an aborted caller does not show a failure (JT stop ends its workers without one).
                errMsg = String.Empty;
                return new Dictionary<string, string>();
            }
            catch (Exception ex)
            {
                // The log records the exception, the session handle, the buffer length and
                // dataOver.
                Logger.Error("获取语音识别结果异常：" + ex + session + "_" + dataBuffer.Length + "_" + dataOver);
                errMsg = ex.Message;
                return RecogResult;
            }
        }

        /// <summary>
        /// 结束会话
        /// </summary>
        /// <param name="session"></param>
        public static void StopSession(IntPtr session, out String errMsg)
        {
            _jASR_ErrCode rt = _jASR_ErrCode.JASR_ERR_NONE;
            try
            {
                // errMsg is empty only when the SDK reports success.
                rt = VoiceSdk.jASR_SessionStop(session);
                if (rt != _jASR_ErrCode.JASR_ERR_NONE)
                {
                    Logger.Warn("结束会话异常：" + session + rt);
                    errMsg = EnumHelper.GetEnumDescription(rt);
                }
                else
                {
                    Logger.Info("结束会话正常：" + session);
                    errMsg = "";
                }
            }
            catch (Exception ex)
            {
                Logger.Error("结束会话异常：" + ex + session);
                errMsg = ex.Message;
            }
        }

        /// <summary>
        /// 结束引擎服务
        /// </summary>
        public static void StopEngineService()
        {
            try
            {
                _jASR_ErrCode rt = _jASR_ErrCode.JASR_ERR_NONE;
                // Failures here are logged and never reported to the caller.
                rt = VoiceSdk.jASR_End();
                if (rt != _jASR_ErrCode.JASR_ERR_NONE)
                {
                    Logger.Warn("反初始化服务失败：" + rt);
                    // Only an active-session error triggers one retry, and the retry's code is
                    // logged as a warning; any other code is just logged.
                    if (rt == _jASR_ErrCode.JASR_ERR_ACTIVE_SESSION_EXIST)
                    {
                        rt = VoiceSdk.jASR_End();
                        Logger.Warn("再次反初始化服务失败：" + rt);
                    }
                }
                else
                    Logger.Info("反初始化服务正常");
            }
            catch (Exception ex)
            {
                // Exceptions from the native call are logged and swallowed.
                Logger.Error("反初始化服务异常：" + ex);
            }
        }


    }
}
