/*
 * JSON model for a record-cooperation entry. It holds case details plus a director, a creator and
 * participants, each a CooperatePersonInfo with only id and xm. The trailing XM, afsjShow and
 * rowNum properties have no JsonProperty, so Newtonsoft maps them by their C# names. Nothing in
 * these classes fills them, and they stay null (rowNum 0) until set.
 */
using Talrilix.braderio.Model.Bilu.Enum;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.Model.BiluCooperate
{
    /// <summary>
    /// 笔录协作模型
    /// </summary>
    public class CooperateModel
    {
        /// <summary>
        /// Every mapped property is a string or a nested object; dates such as afsj, createTime and
        /// updateTime are kept as text.
        /// </summary>
        [JsonProperty("id")]
        public string id { get; set; }

        /// <summary>
        /// 协作名称
        /// </summary>
        [JsonProperty("cooperateName")]
        public string cooperateName { get; set; }

        /// <summary>
        /// 案件Id
        /// </summary>
        [JsonProperty("caseId")]
        public string caseId { get; set; }

        /// <summary>
        /// 案件名称
        /// </summary>
        [JsonProperty("caseName")]
        public string caseName { get; set; }

        /// <summary>
        /// 案件编号
        /// </summary>
        [JsonProperty("caseNumber")]
        public string caseNumber { get; set; }

        /// <summary>
        /// 发案时间
        /// </summary>
        [JsonProperty("afsj")]
        public string afsj { get; set; }

        /// <summary>
        /// 案件类型
        /// </summary>
        [JsonProperty("ajlx")]
        public string ajlx { get; set; }

        /// <summary>
        /// 案由
        /// </summary>
        [JsonProperty("ay")]
        public string ay { get; set; }
        /// <summary>
        /// aybh is mapped from "aybh" next to ay and has no comment of its own.
        /// </summary>
        [JsonProperty("aybh")]
        public string aybh { get; set; }

        /// <summary>
        /// 主办人
        /// </summary>
        [JsonProperty("director")]
        public CooperatePersonInfo director { get; set; }

        /// <summary>
        /// 参与人
        /// </summary>
        [JsonProperty("participants")]
        public List<CooperatePersonInfo> participants { get; set; }

        /// <summary>
        /// 创建者
        /// </summary>
        [JsonProperty("creator")]
        public CooperatePersonInfo creator { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [JsonProperty("createTime")]
        public string createTime { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [JsonProperty("updateTime")]
        public string updateTime { get; set; }

        /// <summary>
        /// These have no JSON names and no logic linking them to director, participants or creator,
        /// so any value in them is set separately.
        /// </summary>
        public string creatorXM { get; set; }
        public string participantsXM { get; set; }
        public string directorXM { get; set; }
        public string afsjShow { get; set; }
        public int rowNum { get; set; }
    }

    /// <summary>
    /// 协作人员信息
    /// </summary>
    public class CooperatePersonInfo
    {
        /// <summary>
        /// Without JsonProperty these match "id" and "xm" by name, and Newtonsoft's deserializer
        /// ignores case when matching.
        /// </summary>
        public string id { get; set; }
        public string xm { get; set; }
    }
}
