/*
 * Carries the court and meeting details a client sends when it asks the speech service to open a
 * recognition task. Newtonsoft.Json maps each property to the camelCase key named in its
 * JsonProperty attribute.
 */
using Newtonsoft.Json;

namespace Talrilix.SpeechPlatform.Model
{
    /// <summary>
    /// Every member is a string, the meeting time included, so any text the caller sets goes out
    /// unchecked. Under default serializer settings, a property left null is written as a JSON
    /// null.
    /// </summary>
    public class RecognitionRequestInfo
    {
        /// <summary>
        /// 法院编号，取自天平系统
        /// </summary>
        [JsonProperty("courtNo")]
        public string CourtNo { get; set; }

        /// <summary>
        /// 法院名称，取自天平系统
        /// </summary>
        [JsonProperty("courtName")]
        public string CourtName { get; set; }

        /// <summary>
        /// 会议地点、审判法庭、对应庭室，取自笔录系统
        /// </summary>
        [JsonProperty("meetingRoom")]
        public string MeetingRoom { get; set; }

        /// <summary>
        /// 会议地点、审判法庭、对应庭室地址，取自笔录系统
        /// </summary>
        [JsonProperty("meetingAddr")]
        public string MeetingAddr { get; set; }

        /// <summary>
        /// 笔录编号,取自笔录系统
        /// </summary>
        [JsonProperty("meetingNo")]
        public string MeetingNo { get; set; }
        /// <summary>
        /// 案件名称/会议名称，取自笔录系统
        /// </summary>
		[JsonProperty("meetingName")]
        public string MeetingName { get; set; }

        /// <summary>
        /// 案件发生时间/会议召集时间，取自笔录系统
        /// </summary>
        [JsonProperty("meetingTime")]
        public string MeetingTime { get; set; }

        /// <summary>
        /// 来源，笔录系统的笔录编号，由笔录系统生成。
        /// </summary>
        [JsonProperty("source")]
        public string Source { get; set; }
    }
}
