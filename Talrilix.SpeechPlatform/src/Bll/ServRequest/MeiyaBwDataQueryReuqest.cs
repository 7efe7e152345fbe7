/*
 * Describes a request for the API named meiyaBWDataQuery that carries value, type and caseNo as
 * JSON fields. Its result comes back as a string-keyed dictionary of untyped objects, so callers
 * must pick out and cast each field themselves.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Talrilix.SpeechPlatform.Bll.ServRequest
{
    public class MeiyaBwDataQueryReuqest : IRequest<ResultResponse<Dictionary<string, object>>>
    {
        [JsonProperty(PropertyName = "value")]
        public string Value
        {
            get; set;
        }
        [JsonProperty(PropertyName = "type")]
        public string Type
        {
            get; set;
        }
        [JsonProperty(PropertyName = "caseNo")]
        public string CaseNo
        {
            get; set;
        }
        public string GetApiName()
        {
            return "meiyaBWDataQuery";
        }

        public void Validate()
        {
        }
    }
}
