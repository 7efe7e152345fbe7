/*
 * Defines the speech platform's channel, role and recording-state enums, and each member carries a
 * Description attribute whose text repeats its name.
 */
using System.ComponentModel;

namespace Talrilix.SpeechPlatform.Model
{
    /// <summary>
    /// Values start at 1, so a default zero VoiceChannel matches no named member.
    /// </summary>
    public enum VoiceChannel
    {
        [Description("One")]
        One = 1,
        [Description("Two")]
        Two = 2,
        [Description("Three")]
        Three = 3
    }

    /// <summary>
    /// 语音角色：输入、输出
    /// </summary>
    public enum VoiceRole
    {
        [Description("Question")]
        Question = 1,
        [Description("Answer")]
        Answer = 2
    }

    /// <summary>
    /// 语音录音状态：静止、启动、录音中
    /// </summary>
    public enum VoiceState
    {
        /// <summary>
        /// 静止
        /// </summary>
        [Description("Static")]
        Static = 1,
        [Description("Startting")]
        Startting = 2,
        [Description("Running")]
        Running = 3
    }
}
