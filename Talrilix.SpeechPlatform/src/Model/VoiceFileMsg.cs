/*
 * Describes one transcribed message that is shown in the chat view and saved to the text file. The
 * constructor gives the string fields empty values instead of null and starts on channel One.
 */
namespace Talrilix.SpeechPlatform.Model
{
    public class VoiceFileMsg
    {
        public VoiceFileMsg()
        {
            id = "";
            createTime = "";
            VoiceChannel = VoiceChannel.One;
            VoiceText = "";
        }

        public string id { get; set; }//自动增长
        public string createTime { get; set; }//创建时间

        public VoiceChannel VoiceChannel { get; set; }
        public VoiceRole VoiceRole { get; set; }

        public string VoiceText { get; set; }//转写文本
        public int VoiceLanguage { get; set; }//转写情况(开庭环境语种分类未启用时无意义)

        public int IsWordEnd { get; set; }//是否为一句话结尾，并增加确认字段，1为句尾，0非句尾
    }
}
