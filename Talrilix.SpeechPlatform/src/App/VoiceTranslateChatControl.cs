namespace Talrilix.SpeechPlatform.App
{
    /// <summary>
    /// 语音转文字界面：识别中的文本逐条显示在转写文本控件中.
    /// </summary>
    public class VoiceTranslateChatControl : VoiceTextControl
    {
    }
}
