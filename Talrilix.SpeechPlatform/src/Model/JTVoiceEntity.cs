namespace Talrilix.SpeechPlatform.Model
{
    /// <summary>
    /// 捷通语音数据
    /// </summary>
    public class JTVoiceEntity
    {
        /// <summary>
        /// 笔录ID
        /// </summary>
        public string BiluId { get; set; }
        /// <summary>
        /// 音频文件名
        /// </summary>
        public string AudioFileName { get; set; }
        /// <summary>
        /// 识别录音文本文件名
        /// </summary>
        public string TextFileName { get; set; }
        /// <summary>
        /// 识别录音文本信息
        /// </summary>
        public string Text { get; set; }
    }
}
