/*
 * Fetches a record's content by its biluId and reads the reply into BiluContentResponse, whose
 * single Content string comes from the JSON key content.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 获取笔录内容
    /// </summary>
    public class GetBiluContentByIdRequest:IRequest<ResultResponse<BiluContentResponse>>
    {
        [JsonProperty("biluId")]
        public string biluId { get; set; }

        public string GetApiName()
        {
            return "getBiluContentById";
        }

        public void Validate() { }
    }

    public class BiluContentResponse
    {
        [JsonProperty("content")]
        public string Content { get; set; }
    }
}
