using Talrilix.SpeechPlatform.Model;
using System.Collections.Generic;

namespace Talrilix.SpeechPlatform.Bll
{
    /// <summary>
    /// 语音识别返回数据
    /// </summary>
    public interface ISpeechRecognizeBsn
    {
        /// <summary>
        /// Connection location of the cache that holds recognition results; implementations read
        /// and delete through it.
        /// </summary>
        string RedisUrl { get; set; }

        /// <summary>
        /// 获取语音识别内容
        /// </summary>
        List<SpeechRecognitionInfo> GetSpeechRecognizeData(string key);
        /// <summary>
        /// 删除识别数据
        /// </summary>
        /// <param name="count">识别数据条数</param>
        void DeleteRecognizeCacheData(string key, int count);

    }

    /// <summary>
    /// 语音采集设备类型
    /// </summary>
    public enum VoiceDeviceType
    {
        /// <summary>
        /// Values start at 1, so a default of 0 matches no vendor.
        /// </summary>
        AliVoice = 1,
        XunSound = 2,
        JTVoice = 3
    }
}
