/*
 * Holds the reply to a request to open a recognition task: a numeric result code, a message text
 * and a case id, each bound to its attribute's JSON key.
 */
using Newtonsoft.Json;

namespace Talrilix.SpeechPlatform.Model
{
    /// <summary>
    /// ResultCode is an int, so resultCode must arrive as a JSON number.
    /// </summary>
    public class RecognitionResponseInfo
    {
        /// <summary>
        /// 开启识别任务返回码，值意义参见《华声开车-开启语音识别service接口-10》
        /// </summary>
        [JsonProperty("resultCode")]
		public int ResultCode { get; set; }

        /// <summary>
        /// 请求信息，如成功或者异常原因等。
        /// </summary>
        [JsonProperty("resultMsg")]
        public string ResultMsg { get; set; }

        /// <summary>
        /// 返回案件唯一标识，笔录系统无需理解和处理，后续传回供结果保存用。
        /// </summary>
        [JsonProperty("caseId")]
        public string CaseId { get; set; }
    }
}
