/*
 * Describes an inner API request named speechRecognitionResult that expects a list of
 * SpeechRecognitionInfo. Its key, Opt and Count are sent under the capitalised JSON names Key, Opt
 * and Count.
 */
using TalriLix.BaseDAL.InnerApi;
using Talrilix.SpeechPlatform.Model;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.SpeechPlatform.Bll.ServRequest
{
    public class GetBiluDataByIdRequest : IRequest<ResultResponse<List<SpeechRecognitionInfo>>>
    {
        /// <summary>
        /// The C# property is lowercase key, but it serialises as Key.
        /// </summary>
        [JsonProperty(PropertyName = "Key")]
        public string key
        {
            get; set;
        }
        [JsonProperty(PropertyName = "Opt")]
        public string Opt
        { get; set; }
        /// <summary>
        /// Count is a string here, so it travels as JSON text.
        /// </summary>
        [JsonProperty(PropertyName = "Count")]
        public string Count
        { get; set; }
        public string GetApiName()
        {
            return "speechRecognitionResult";
        }

        public void Validate()
        {
        }
    }
}
