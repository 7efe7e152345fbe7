/*
 * Sends a key to the "exchangeKey" API under the JSON field "randomKey", expecting a string
 * dictionary back.
 */
using Newtonsoft.Json;
using TalriLix.BaseUtils;
using System.Collections.Generic;

namespace TalriLix.BaseDAL.InnerApi.Request
{
    public class DesSecretRequest : IRequest<ResultResponse<Dictionary<string,string>>>
    {
        [JsonProperty("randomKey")]
        public string Secret
        {
            get;
            set;
        }

        public string GetApiName()
        {
            return "exchangeKey";
        }

        public void Validate()
        {
            // A null or empty Secret throws with code "900", the value ResponseCode names
            // RequestParamError.
            if (string.IsNullOrEmpty(Secret))
            {
                throw new TalrilixException("900", "秘钥不可为空");
            }
        }
    }
}
