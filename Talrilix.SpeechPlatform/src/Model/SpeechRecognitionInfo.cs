/*
 * Holds one recognized line as the speech interface returns it: a line id, the text, the speaker's
 * uid and a finish flag, all kept as strings.
 */
using Newtonsoft.Json;

namespace Talrilix.SpeechPlatform.Model
{
    /// <summary>
    /// Uses the same JSON keys as RecognitionResultInfo but stores finish as a string.
    /// </summary>
    public class SpeechRecognitionInfo
    {
        /// <summary>
        /// 开始说话的时间，接口返回的开始时间无意义，需要请求端根据下一句开始时间和Result的内容推算本句的开始结束时间。
        /// </summary>
        [JsonProperty("lineId")]
        public string LineId { get; set; }

        /// <summary>
        /// 语音识别结果用于记录的文本
        /// </summary>
        [JsonProperty("result")]
        public string Result { get; set; }

        /// <summary>
        /// 说话人的Id，此Id需和用户id关联
        /// </summary>
        [JsonProperty("uid")]
        public string Uid { get; set; }
        /// <summary>
        /// 仅当inType=者该字段有效。
        /// </summary>
        [JsonProperty("finish")]
        public string Finish { get; set; }
    }
}
