/*
 * Sends the Content text under the JSON name sentence to the API named getPersonName through the
 * inner API client. The reply's words array is read back into PersonResponse's PersonList as plain
 * strings.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.SpeechPlatform.Bll.ServRequest
{
    public class MeiyYaGetFullNameRequest : IRequest<ResultResponse<PersonNameResponse>>
    {
        [JsonProperty(PropertyName = "sentence")]
        public string Content
        {
            get; set;
        }

        public string GetApiName()
        {
            return "getPersonName";
        }

        public void Validate()
        {
            
        }
    }

    public class PersonNameResponse
    {
        [JsonProperty(PropertyName ="words")]
        public List<string> PersonList
        {
            get; set;
        }
    }
}
