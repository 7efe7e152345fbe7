/*
 * Holds one T_Core_AJ row in string properties, whatever the value's kind. SqlBuilder tags pair
 * each stored property with the column text in DbFiledName, and only Id sets PrimaryKey. Scbz and
 * the display properties from BLS to LinkShow carry no tag, while Ajzl, placed after them, does.
 * The #region therefore spans tagged and untagged members alike.
 */
using Talrilix.Model.Bilu.Attribute;
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace Talrilix.braderio.Model.Common.Core
{
    /// <summary>
    /// 实体类
    /// </summary>

    [Serializable]
    [Description("T_Core_AJ")]
    public class T_Core_AJ
    {
        #region 实体属性
        [SqlBuilder(DbFiledName = "Id", PrimaryKey = "Id")]
        public string Id { get; set; }

        [SqlBuilder(DbFiledName = "ajbh")]
        public string Ajbh { get; set; }

        [SqlBuilder(DbFiledName = "aybh")]
        public string Aybh { get; set; }

        /// <summary>
        /// Afsj is one string here, while T_AJ_Search holds AfsjBegin and AfsjEnd as the two ends
        /// of a range. Nothing in this class checks its format.
        /// </summary>
        [SqlBuilder(DbFiledName = "afsj")]
        public string Afsj { get; set; }

        [SqlBuilder(DbFiledName = "ajmc")]
        public string Ajmc { get; set; }

        [SqlBuilder(DbFiledName = "xsly")]
        public string Xsly { get; set; }

        [SqlBuilder(DbFiledName = "badwjgdm")]
        public string Badwjgdm { get; set; }

        [SqlBuilder(DbFiledName = "badwmc")]
        public string Badwmc { get; set; }

        [SqlBuilder(DbFiledName = "yyz")]
        public string Yyz { get; set; }

        [SqlBuilder(DbFiledName = "dczmc")]
        public string Dczmc { get; set; }

        /// <summary>
        /// Cbr1 and Cbr2 each have their own column. The untagged Cbr property further down is a
        /// separate value with no column, and nothing here builds it from these two.
        /// </summary>
        [SqlBuilder(DbFiledName = "cbr1")]
        public string Cbr1 { get; set; }

        [SqlBuilder(DbFiledName = "cbr2")]
        public string Cbr2 { get; set; }

        [SqlBuilder(DbFiledName = "bz")]
        public string Bz { get; set; }

        [SqlBuilder(DbFiledName = "zhgxsj")]
        public string Zhgxsj { get; set; }

        /// <summary>
        /// Scbz has no SqlBuilder tag here, unlike the SCBZ-tagged Scbz in T_Core_RY. So this class
        /// records no column name for it, even though T_AJ_Search sets Scbz to "0" by default.
        /// </summary>
        public string Scbz { get; set; }

        /// <summary>
        /// 办理人组合
        /// </summary>
        public string BLS { get; set; }

        /// <summary>
        /// 承办人组合
        /// </summary>
        public string Cbr { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string ZT { get; set; }

        /// <summary>
        /// 序列
        /// </summary>
        public string XH { get; set; }



        /// <summary>
        /// 案由名称
        /// </summary>
        public string AYMC { get; set; }

        /// <summary>
        /// 案发时间显示
        /// </summary>
        public string AfsjShow { get; set; }

        /// <summary>
        /// 线索来源显示
        /// </summary>
        public string XslyShow { get; set; }

        /// <summary>
        /// 案件连接
        /// </summary>
        public string LinkShow { get; set; }

        /// <summary>
        /// 案件种类：1正常案件，2用来接扩展数据
        /// </summary>
        [SqlBuilder(DbFiledName = "Ajzl")]
        public string Ajzl { get; set; }

        #endregion

    }
}
