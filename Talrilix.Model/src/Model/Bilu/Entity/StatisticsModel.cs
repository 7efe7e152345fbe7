using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.Model.Bilu.Entity
{
    /// <summary>
    /// Statistics received as JSON. The totals are text, and the list items are matched by their
    /// position across the lists.
    /// </summary>
    public class StatisticsModel
    {
        /// <summary>
        /// 笔录总数
        /// </summary>
        [JsonProperty("BiluTotal")]
        public string BiluTotal { get; set; }
        /// <summary>
        /// 讯问笔录总数
        /// </summary>
        [JsonProperty("jwBiluTotal")]
        public string JwBiluTotal { get; set; }
        /// <summary>
        /// 调查笔录总数
        /// </summary>
        [JsonProperty("jcBiluTotal")]
        public string JcBiluTotal { get; set; }
        /// <summary>
        /// 使用时常
        /// </summary>
        [JsonProperty("UsedTime")]
        public string UsedTime { get; set; }
        /// <summary>
        /// 最多使用时段
        /// </summary>
        [JsonProperty("mostUsedTimeBeginDate")]
        public string MostUsedTimeBeginDate { get; set; }
        /// <summary>
        /// 最多使用时段
        /// </summary>
        [JsonProperty("MostUsedTime")]
        public string MostUsedTime { get; set; }
        /// <summary>
        /// 案件类别集合
        /// </summary>
        [JsonProperty("CaseTypeList")]
        public List<string> CaseTypeList { get; set; }
        /// <summary>
        /// 案件类别数量
        /// </summary>
        [JsonProperty("CaseCountList")]
        public List<int> CaseCountList { get; set; }
        /// <summary>
        /// 案件类别数量
        /// </summary>
        [JsonProperty("BiluCountList")]
        public List<int> BiluCountList { get; set; }
        /// <summary>
        /// 案件类别数量
        /// </summary>
        [JsonProperty("biluLxCountList")]
        public List<BiluData> BiluLxCountList { get; set; }


    }
    /// <summary>
    /// 笔录类型统计
    /// </summary>
    public class BiluData
    {
        /// <summary>
        /// 调查笔录
        /// </summary>
        [JsonProperty("jcBl")]
        public string JcBl { get; set; }
        /// <summary>
        /// 讯问笔录
        /// </summary>
        [JsonProperty("jwBl")]
        public string JwBl { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        [JsonProperty("mc")]
        public string Mc { get; set; }
        /// <summary>
        /// 总数
        /// </summary>
        [JsonProperty("totalBl")]
        public string TotalBl { get; set; }

    }
}
