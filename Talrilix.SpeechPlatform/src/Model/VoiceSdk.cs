/*
 * Platform-invoke declarations for the jASR native recognition library: error codes, parameter
 * keys and values, result structures, and session entry points, all using the cdecl calling
 * convention. The error codes for an engine that is not yet initialised or already initialised,
 * and for a session that is still active, show the required order. jASR_Init comes before
 * sessions, each session started by SessionStart is stopped by SessionStop, and jASR_End closes
 * the engine.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Talrilix.SpeechPlatform.Model
{
    /// <summary>
    /// 捷通语音识别引擎（jASR）的接口声明.
    /// </summary>
    public class VoiceSdk
    {
        private const string DllName = "jASR";

        /// <summary>
        /// Every entry point returns this code, and JASR_ERR_NONE (0) is the only success value.
        /// The Description attributes hold a readable message for each code.
        /// </summary>
        public enum _jASR_ErrCode
        {
            [Description("成功")]
            JASR_ERR_NONE = 0,
            [Description("引擎已初始化")]
            JASR_ERR_ALREADY_INIT = 1,
            [Description("引擎未初始化")]
            JASR_ERR_NOT_INIT = 2,
            [Description("存在未结束的会话")]
            JASR_ERR_ACTIVE_SESSION_EXIST = 3,
            [Description("无法连接识别引擎服务")]
            JASR_ERR_CONNECT_FAILED = 4,
            [Description("参数错误")]
            JASR_ERR_INVALID_PARAM = 5,
            [Description("无识别结果")]
            JASR_ERR_NO_RESULT = 6
        }

        public enum _jASR_ParamKey
        {
            JASR_PARAM_AUDIOFORMAT = 0,
            JASR_PARAM_RESULT_TYPE = 1,
            JASR_PARAM_ADD_PUNC = 2,
            JASR_PARAM_VAD_HEAD = 3,
            JASR_PARAM_STREAM = 4
        }

        public enum _jASR_AudioFormat
        {
            INPUT_AUDIO_FORMAT_PCM_S16LE_16k_MONO = 0
        }

        public enum _jASR_RESULT
        {
            JASR_RESULT_TYPE_BEST = 0
        }

        public enum _jASR_ADD_PUNC
        {
            ADD_PUNC_DISABLE = 0,
            ADD_PUNC_ENABLE = 1
        }

        /// <summary>
        /// [Flags] lets STREAM_RECOG_START (1) and SINGLE_SENTENCE_MODE (2) be combined, for
        /// example 1 | 2 = 3.
        /// </summary>
        [Flags]
        public enum _jASR_PARAM_STREAM
        {
            STREAM_RECOG_START = 1,
            SINGLE_SENTENCE_MODE = 2
        }

        /// <summary>
        /// Sequential layout keeps the fields in their declared order so they mirror the native
        /// structs. The IntPtr fields are native pointers, so their text and lists have to be read
        /// through Marshal, not as managed fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct _jASR_Freetalk_Sentence
        {
            public IntPtr pszText;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct _jASR_Freetalk_Segment
        {
            public int nStartTime;
            public IntPtr pSentenceResults;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct _jASR_Freetalk_Result
        {
            public IntPtr pSegmentList;
        }

        /// <summary>
        /// The result chain runs from _jASR_RecogResult to its free-talk result, then to a segment
        /// list, where each segment has a start time and a pointer to its sentences, each of which
        /// points to its text.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct _jASR_RecogResult
        {
            public _jASR_Freetalk_Result sFreetalkResult;
        }

        /// <summary>
        /// No CharSet is given, so string arguments are marshalled as ANSI, the DllImport default.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern _jASR_ErrCode jASR_Init(string address);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern _jASR_ErrCode jASR_End();

        /// <summary>
        /// The session handle is passed by ref so the library can write the new handle into it.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern _jASR_ErrCode jASR_SessionStart(string capabilityName, ref IntPtr session);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern _jASR_ErrCode jASR_SetParam(IntPtr session, _jASR_ParamKey key, IntPtr value);

        /// <summary>
        /// The data buffer is marshalled as a byte array with its length passed separately, and
        /// status comes back by ref.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern _jASR_ErrCode jASR_RecognizeStream(IntPtr session, byte[] data, int length, int dataOver, ref int status);

        /// <summary>
        /// The result is passed by ref so the library can write a pointer into it.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern _jASR_ErrCode jASR_GetRecogResult(IntPtr session, ref IntPtr result);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern _jASR_ErrCode jASR_FreeRecogResult(IntPtr session, ref IntPtr result);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern _jASR_ErrCode jASR_SessionStop(IntPtr session);
    }
}
