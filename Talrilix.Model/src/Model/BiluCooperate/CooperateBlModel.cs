using Talrilix.braderio.Model.Bilu.Enum;
using Newtonsoft.Json;

namespace Talrilix.Model.BiluCooperate
{
    /// <summary>
    /// 笔录协作
    /// </summary>
    public class CooperateBlModel
    {
        /// <summary>
        /// Several names differ from their keys: ryxm reads "xm" and mj1Dw reads "dw". mj1Dw starts
        /// as "", so it is null only if the payload sends null.
        /// </summary>
        [JsonProperty("id")]
        public string id { get; set; }

        /// <summary>
        /// 笔录类型
        /// </summary>
        [JsonProperty("bllx")]
        public string bllx { get; set; }
        [JsonProperty("bllxbh")]
        public string bllxbh { get; set; }

        /// <summary>
        /// 谈话人或被调查人姓名
        /// </summary>
        [JsonProperty("xm")]
        public string ryxm { get; set; }

        /// <summary>
        /// 谈话人或被调查人id
        /// </summary>
        [JsonProperty("ryid")]
        public string ryid { get; set; }

        /// <summary>
        /// xwcs is a non-nullable int. A missing key leaves 0, and a JSON null makes Newtonsoft
        /// throw.
        /// </summary>
        [JsonProperty("xwcs")]
        public int xwcs { get; set; }

        /// <summary>
        /// 开启时间
        /// </summary>
        [JsonProperty("kssj")]
        public string kssj { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [JsonProperty("jssj")]
        public string jssj { get; set; }

        /// <summary>
        /// 询问地点
        /// </summary>
        [JsonProperty("yyz")]
        public string yyz { get; set; }

        /// <summary>
        /// 办案人员1（主办）
        /// </summary>
        [JsonProperty("mj1")]
        public string mj1 { get; set; }

        /// <summary>
        /// 办案人员1（主办）Id
        /// </summary>
        [JsonProperty("mj1Id")]
        public string mj1Id { get; set; }

        /// <summary>
        /// 办案人员2<协办>
        /// </summary>
        [JsonProperty("mj2")]
        public string mj2 { get; set; }

        /// <summary>
        /// 办案人员2<协办>id
        /// </summary>
        [JsonProperty("mj2Id")]
        public string mj2Id { get; set; }

        /// <summary>
        /// 办案人员主办单位
        /// </summary>
        [JsonProperty("dw")]
        public string mj1Dw { get; set; } = "";
    }
}
