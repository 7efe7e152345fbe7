using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.braderio.Model.Bilu.DbTable
{
    /// <summary>
    /// 笔录模版问题(default)
    /// </summary>
    public class T_BLMB_QUESTION
    {
        /// <summary>
        /// 问代码
        /// </summary>
        [JsonProperty("xwbh")]
        public string xwbh { get; set; }
        /// <summary>
        /// 模板编号
        /// </summary>
        [JsonProperty("mbbh")]
        public string mbbh { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        [JsonProperty("sx")]
        public int sx { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        [JsonProperty("nr")]
        public string nr { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        [JsonProperty("zhgxsj")]
        public string zhgxsj { get; set; }

        /// <summary>
        /// 问题选项
        /// </summary>
        public List<string> answerList { get; set; } = new List<string>();
    }
}
