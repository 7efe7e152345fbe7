using Talrilix.braderio.Model.Bilu.Enum;
using Newtonsoft.Json;

namespace Talrilix.Model.BiluCooperate
{
    /// <summary>
    /// 文件模型
    /// </summary>
    public class CooperateFileModel
    {
        /// <summary>
        /// 协作文件id
        /// </summary>
        [JsonProperty("id")]
        public string fileId { get; set; }
        /// <summary>
        /// 协作文件名称
        /// </summary>
        [JsonProperty("fileName")]
        public string fileName { get; set; }

        /// <summary>
        /// 协作文件上传人
        /// </summary>
        [JsonProperty("uploader")]
        public string uploader { get; set; }

        /// <summary>
        /// 协作文件拥有者
        /// </summary>
        [JsonProperty("createBy")]
        public string ownerId { get; set; }


        /// <summary>
        /// 协作文件创建时间
        /// </summary>
        [JsonProperty("createTime")]
        public string createTime { get; set; }
    }
}
