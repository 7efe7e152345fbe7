/*
 * Plain data carriers for the speech pipeline: a channel's address and language, a channel's last
 * recognized text, per-channel audio chunks, recording file names and a single recognition
 * request. None of them validate input. LastResultInfo starts at -1 with empty text, so a new
 * channel reads as having no result yet.
 */
using System.Collections.Generic;
using System.IO;

namespace Talrilix.SpeechPlatform.Model
{
    /// <summary>
    /// 通道信息：识别地址与语言类型
    /// </summary>
    public class ChannelInfo
    {
        public string Url { get; set; }
        public int Lan { get; set; }
    }

    /// <summary>
    /// 通道最近一次识别的文本与开始时间；StartTime为-1表示尚无识别结果
    /// </summary>
    public class LastResultInfo
    {
        public int StartTime { get; set; } = -1;
        public string ResultText { get; set; } = "";
    }

    /// <summary>
    /// 一个声道的一段录音：Num 0为左声道，1为右声道；EndFlag 1为最后一段
    /// </summary>
    public class MemoryStreamInfo
    {
        public int Num { get; set; }
        /// <summary>
        /// JTVoiceDevice.GetMemoryData creates a new stream for each item on every call.
        /// </summary>
        public MemoryStream stream { get; set; }
        public int EndFlag { get; set; }
    }

    /// <summary>
    /// 录音文件：文件名（不含后缀）与后缀
    /// </summary>
    public class SoundFileInfo
    {
        public string FileName { get; set; }
        public string SuffixName { get; set; }
    }

    /// <summary>
    /// 单次语音识别请求
    /// </summary>
    public class RecognizeRequestInfo
    {
        public string Url { get; set; }
        public MemoryStream Stream { get; set; }
        public int Channel { get; set; }
        public Dictionary<string, object> ExtraData { get; set; }
    }
}
