/*
 * Describes a request for the inner API client that targets the API named
 * getSpeechRecognitionResult and sends key, opt and count as lowercase JSON fields. It also
 * describes the response shape, whose JSON list becomes dataList. NetSpeechRecognizeBsn sends it
 * with opt set to get or del.
 */
using TalriLix.BaseDAL.InnerApi;
using Talrilix.SpeechPlatform.Model;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.SpeechPlatform.Bll
{
    public class GetSpeechRecognitionRequest : IRequest<ResultResponse<GetSpeechRecognitionResponse>>
    {
        [JsonProperty(PropertyName ="key")]
        public string Key
        {
            get; set;
        }
        [JsonProperty(PropertyName = "opt")]
        public string Opt
        { get; set; }
        /// <summary>
        /// Count is an int, so a request that never sets it, such as the get request, still sends
        /// 0.
        /// </summary>
        [JsonProperty(PropertyName = "count")]
        public int Count
        { get; set; }
        public string GetApiName()
        {
            return "getSpeechRecognitionResult";
        }

        public void Validate()
        {
        }
    }

    public class GetSpeechRecognitionResponse
    {
        [JsonProperty(PropertyName ="list")]
        public List<SpeechRecognitionInfo> dataList { get; set; }
    }
}
