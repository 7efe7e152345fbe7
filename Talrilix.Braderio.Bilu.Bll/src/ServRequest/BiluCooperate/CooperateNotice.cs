/*
 * Plain struct of three string fields that Newtonsoft.Json maps to the JSON keys id, content and
 * createTime.
 */
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    public struct CooperateNotice
    {
        [JsonProperty("id")]
        public string id;
        [JsonProperty("content")]
        public string content;
        [JsonProperty("createTime")]
        public string createTime;
      }
}
