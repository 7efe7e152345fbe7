using Talrilix.Model.Bilu.Attribute;
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace Talrilix.Model.Voice
{
    /// <summary>
    /// 语音附件
    /// </summary>
    [Serializable]
    [Description(nameof(T_YY_Data))]
    public class T_YY_Data
    {
        /// <summary>
        /// id
        /// </summary>
        [SqlBuilder(PrimaryKey = "id", DbFiledName = "id")]
        public string Id { get; set; }
        /// <summary>
        /// 关联笔录Id
        /// </summary>
        [SqlBuilder(DbFiledName = "blid")]
        public string Blid { get; set; }
        /// <summary>
        /// 生成时间
        /// </summary>
        [SqlBuilder(DbFiledName = "scsj")]
        public string Scsj { get; set; }
        /// <summary>
        /// 时长
        /// </summary>
        [SqlBuilder(DbFiledName = "sc")]
        public string Sc { get; set; }
        /// <summary>
        /// 语音文件名称
        /// </summary>
        [SqlBuilder(DbFiledName = "yywjmc")]
        public string YYWJMC { get; set; }
        /// <summary>
        /// 文本文件名称
        /// </summary>
        [SqlBuilder(DbFiledName = "wbwjmc")]
        public string WBWJMC { get; set; }
        /// <summary>
        /// 文本文件内容
        /// </summary>
        [SqlBuilder(DbFiledName = "wbwjnr")]
        public string WBWJNR { get; set; }
        /// <summary>
        /// 用户id
        /// </summary>
        [SqlBuilder(DbFiledName = "ownner")]
        public string Ownner { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        [SqlBuilder(DbFiledName = "zhgxsj")]
        public string Zhgxsj { get; set; }
    }
}
