/*
 * Holds a settable speech recognition URL and a private string field that starts empty.
 */
using TalriLix.BaseUtils;

namespace Talrilix.SpeechPlatform.Bll
{
    /// <summary>
    /// 阿里云语音识别服务类
    /// </summary>
    public class AliVoiceBsn
    {
  
        public string SpeechRecognitonUrl { get; set; }
        private string _macAddress = "";
      
    }
}
