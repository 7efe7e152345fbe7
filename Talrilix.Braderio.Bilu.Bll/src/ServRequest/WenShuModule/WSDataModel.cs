using System.Collections.Generic;
using Newtonsoft.Json;

using Talrilix.braderio.Model.Common.Parameter;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.WenShuModule
{
    /// <summary>
    /// 重文书字段数据模型
    /// </summary>
    public class WSDataModel
    {
        /// <summary>
        /// 文书id
        /// </summary>
        [JsonProperty("id")]
        public string ID { get; set; }

        /// <summary>
        /// 文书数据项
        /// </summary>
        [JsonProperty("collectDataList")]
        public List<WSCollectionItemModel> CollectDataList { get; set; }

        /// <summary>
        /// 特殊文书数据项
        /// </summary>
        [JsonProperty("ryWpDataList")]
        public List<WSCollectionItemModel> RyWpDataList { get; set; }

    }
}
