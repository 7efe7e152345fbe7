namespace Talrilix.SpeechPlatform.Model
{
    /// <summary>
    /// 讯飞语音解码配置
    /// </summary>
    public class XunSoundVoiceConfig
    {
        /// <summary>
        /// 讯飞引擎服务IP地址
        /// </summary>
        public string ServerIPAddress { get; set; }
        /// <summary>
        /// 讯飞引擎服务端口号
        /// </summary>
        public int Port { get; set; } = 80;
        /// <summary>
        /// 笔录ID
        /// </summary>
        public string BiluId { get; set; }
        /// <summary>
        /// 笔录音频保存文件夹
        /// </summary>
        public string AudioSaveFolder { get; set; } = $"{System.AppDomain.CurrentDomain.BaseDirectory}\\Audio";
    }
}
