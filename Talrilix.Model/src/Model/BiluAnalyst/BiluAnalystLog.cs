/*
 * JSON model for one record-analysis run. A log carries its counts and time as strings, the list
 * of analysed records (BiluData) and the per-question results. Each BiluAnalystResult groups a
 * question with the answers found for it across records, and each Answer carries the record type,
 * subject, subject id and content. Properties without JsonProperty keep their C# names when
 * Newtonsoft serializes them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.Model.BiluAnalyst
{
    /// <summary>
    /// 笔录分析记录模型
    /// </summary>
    public class BiluAnalystLog
    {
        /// <summary>
        /// Id and the count fields are strings, so the counts arrive as JSON text and any
        /// arithmetic needs parsing first.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }
        /// <summary>
        /// 分析笔录数
        /// </summary>

        [JsonProperty("fxbls")]
        public string Fxbls { get; set; }

        /// <summary>
        /// 漏洞问题数
        /// </summary>

        [JsonProperty("lswts")]
        public string Lswts { get; set; }

        /// <summary>
        ///分析时间
        /// </summary>

        [JsonProperty("fxsj")]
        public string Fxsj { get; set; }

        /// <summary>
        /// This holds the records the run looked at. It is null unless the JSON has "biluData" or a
        /// caller sets it.
        /// </summary>
        [JsonProperty("biluData")]
        public List<BiluData> BiluData { get; set; }

        /// <summary>
        /// This holds the results, with one entry per question and each entry listing its answers.
        /// </summary>
        [JsonProperty("biluAnalystResult")]
        public List<BiluAnalystResult> BiluAnalystResult { get; set; }

        /// <summary>
        /// 显示序号
        /// </summary>
        public string XH { get; set; }
    }

    /// <summary>
    /// One analysed record; XH and ThkssjShow have no JSON names and are display fields kept
    /// alongside the mapped ones.
    /// </summary>
    public class BiluData
    {
        /// <summary>
        /// 谈话对象
        /// </summary>
        [JsonProperty("thdx")]
        public string Thdx { get; set; }

        /// <summary>
        /// 案件编号
        /// </summary>
        [JsonProperty("ajbh")]
        public string Ajbh { get; set; }

        /// <summary>
        /// 案件名称
        /// </summary>
        [JsonProperty("ajmc")]
        public string Ajmc { get; set; }

        /// <summary>
        /// 笔录类型
        /// </summary>
        [JsonProperty("bllx")]
        public string Bllx { get; set; }

        /// <summary>
        /// 谈话开始时间
        /// </summary>
        [JsonProperty("thkssj")]
        public string Thkssj { get; set; }

        /// <summary>
        /// 显示序号(隐藏字段)
        /// </summary>
        public string XH { get; set; }

        /// <summary>
        /// 谈话开始时间(界面显示)
        /// </summary>
        public string ThkssjShow { get; set; }
    }

    /// <summary>
    /// A question paired with answers from possibly several records.
    /// </summary>
    public class BiluAnalystResult
    {
        /// <summary>
        /// 问题
        /// </summary>
        [JsonProperty("question")]
        public string Question { get; set; }


        /// <summary>
        /// 答案
        /// </summary>
        [JsonProperty("answerList")]
        public List<Answer> AnswerList { get; set; }

    }

    /// <summary>
    /// Thdx and Bllx use the same JSON names as in BiluData, and ThdxId adds the subject's id.
    /// </summary>
    public class Answer
    {
        [JsonProperty("bllx")]
        public string Bllx { get; set; }
        [JsonProperty("thdx")]
        public string Thdx { get; set; }
        [JsonProperty("thdxId")]
        public string ThdxId { get; set; }
        [JsonProperty("hdnr")]
        public string Hdnr { get; set; }
    }
}
