/*
 * Adds a typed results payload to BaseResponse, so Result sits beside the code and message fields.
 */
using Newtonsoft.Json;

namespace IMService.Model.Http
{
    /// <summary>
    /// 泛型响应实体
    /// </summary>
    /// <typeparam name="T">返回实体类型</typeparam>
    public class ResultResponse<T> : BaseResponse
    {
        [JsonProperty("results")]
        public T Result { get; set; }
    }
}
