/*
 * Generic response whose payload is read from the JSON field "results".
 */
using Newtonsoft.Json;

namespace TalriLix.BaseDAL.InnerApi
{
    public class ResultResponse<T> : BaseResponse
    {
        [JsonProperty("results")]
        public T Result
        {
            get;
            set;
        }
    }
}
