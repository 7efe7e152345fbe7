/*
 * Shapes one list row for JSON. The tagged properties use the lowercase names given in
 * JsonProperty. Xh and Wslxmc have no tag, so Newtonsoft.Json uses their property names, "Xh" and
 * "Wslxmc", by default.
 */
using Newtonsoft.Json;

namespace Talrilix.braderio.Model.Common.Parameter
{
    public class WSListShowModel
    {
        #region 系统业务字段
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("ajid")]
        public string Ajid { get; set; }

        [JsonProperty("ajbh")]
        public string Ajbh { get; set; }

        [JsonProperty("ajmc")]
        public string Ajmc { get; set; }

        [JsonProperty("ajlx")]
        public string Ajlx { get; set; }

        [JsonProperty("wslx")]
        public string Wslx { get; set; }

        [JsonProperty("xm")]
        public string Xm { get; set; }

        [JsonProperty("zhgxsj")]
        public string Zhgxsj { get; set; }

        public string Xh { get; set; }

        /// <summary>
        /// 记录笔录类型名称
        /// </summary>
        public string Wslxmc { get; set; }
        #endregion

    }
}
