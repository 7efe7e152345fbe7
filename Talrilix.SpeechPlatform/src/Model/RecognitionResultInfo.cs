/*
 * Describes one recognition result line bound to the JSON keys requestId, lineId, result, uid and
 * finish.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace Talrilix.SpeechPlatform.Model
{
    /// <summary>
    /// Finish is an int here, while SpeechRecognitionInfo keeps finish as a string.
    /// </summary>
    public class RecognitionResultInfo
    {
        [JsonProperty("requestId")]
        public int RequestId { get; set; }
        [JsonProperty("lineId")]
        public string LineId { get; set; }
        [JsonProperty("result")]
        public string Result { get; set; }
        [JsonProperty("uid")]
        public string Uid { get; set; }
        [JsonProperty("finish")]
        public int Finish { get; set; }

    }
}
