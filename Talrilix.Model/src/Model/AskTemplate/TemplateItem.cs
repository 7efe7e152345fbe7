using Newtonsoft.Json;

namespace Talrilix.Model.AskTemplate
{
    /// <summary>
    /// Properties with JsonProperty use the lowercase wire key. XH and the *Show properties have no
    /// attribute, so Newtonsoft serializes them under their own C# names.
    /// </summary>
    public class TemplateItem
    {
        #region 属性（列表界面显示以后加外键显示字段改接口）

        [JsonProperty("jgdw")]
        /// <summary>
        /// 机构当位
        /// </summary>
        public string Jgdw { get; set; }

        [JsonProperty("mbbh")]
        /// <summary>
        /// 模板编号
        /// </summary>
        public string mbbh { get; set; }

        [JsonProperty("mbmc")]
        /// <summary>
        /// 模板名称
        /// </summary>
        public string Mbmc { get; set; }

        [JsonProperty("ajlx")]
        /// <summary>
        /// 案件类型
        /// </summary>
        public string Ajlx { get; set; }

        [JsonProperty("bllx")]
        /// <summary>
        /// 笔录类型
        /// </summary>
        public string Bllx { get; set; }

        [JsonProperty("whdx")]
        /// <summary>
        /// 问话对象
        /// </summary>
        public string Whdx { get; set; }

        [JsonProperty("nr")]
        /// <summary>
        /// 内容
        /// </summary>
        public string Nr { get; set; }

        /// <summary>
        /// Sffx and Sfsc are strings rather than bool, so the flag text in the payload passes
        /// through unparsed.
        /// </summary>
        [JsonProperty("sffx")]
        /// <summary>
        /// 是否放下
        /// </summary>
        public string Sffx { get; set; }

        [JsonProperty("sfsc")]
        /// <summary>
        /// 是否收藏
        /// </summary>
        public string Sfsc { get; set; }

        /// <summary>
        /// The JSON key "shbz" is bound to the property Spzt. Serialization follows the key, so
        /// renaming the property leaves the payload unchanged.
        /// </summary>
        [JsonProperty("shbz")]
        /// <summary>
        /// 审核状态
        /// </summary>
        public string Spzt { get; set; }

        [JsonProperty("tgz")]
        /// <summary>
        /// 投稿者
        /// </summary>
        public string Tgz { get; set; }

        /// <summary>
        /// Zhgxsj is kept as a string, so any time format in the payload is accepted on
        /// deserialization.
        /// </summary>
        [JsonProperty("zhgxsj")]
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string Zhgxsj { get; set; }

        [JsonProperty("ay")]
        /// <summary>
        /// 案由
        /// </summary>
        public string Ay { get; set; }

        /// <summary>
        /// 显示序号(隐藏字段)
        /// </summary>
        public string XH { get; set; }

        /// <summary>
        /// 案件类型(显示字段)
        /// </summary>
        public string AjlxShow { get; set; }

        /// <summary>
        /// 笔录类型(显示字段)
        /// </summary>
        public string BllxShow { get; set; }

        /// <summary>
        /// 询问对象类型(显示字段)
        /// </summary>
        public string XwdxlxShow { get; set; }

        /// <summary>
        /// 是否放下(显示字段)
        /// </summary>
        public string SffxShow { get; set; }

        /// <summary>
        /// 是否收藏(显示字段)
        /// </summary>
        public string SfscShow { get; set; }

        /// <summary>
        /// 审核状态(显示字段)
        /// </summary>
        public string SpztShow { get; set; }

        /// <summary>
        /// 修改时间(显示字段)
        /// </summary>
        public string XgsjShow { get; set; }

        /// <summary>
        /// 案由(显示字段)
        /// </summary>
        public string AyShow { get; set; }
        #endregion
    }
}
