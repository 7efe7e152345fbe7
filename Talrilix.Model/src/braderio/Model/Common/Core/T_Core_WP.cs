/*
 * Holds one T_Core_WP row in string properties. SqlBuilder tags pair each stored property with its
 * column text, and only Id sets PrimaryKey, with both strings lowercase "id". XH, CCLXSHOW, GS and
 * ZY after the #region have no tag, so the class records no column for them. The class is
 * Serializable and carries the Description text T_Core_WP.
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
    [Description("T_Core_WP")]
    public class T_Core_WP
    {
        #region 实体属性

        /// <summary>
        /// 物品Id
        /// </summary>
        [SqlBuilder(DbFiledName = "id", PrimaryKey = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Cclx holds the stored value. CCLXSHOW is a separate untagged property, and nothing in
        /// this class fills one from the other.
        /// </summary>
        [SqlBuilder(DbFiledName = "cclx")]
        public string Cclx { get; set; }

        [SqlBuilder(DbFiledName = "sary")]
        public string Sary { get; set; }

        [SqlBuilder(DbFiledName = "qtry")]
        public string Qtry { get; set; }

        [SqlBuilder(DbFiledName = "cqzh")]
        public string Cqzh { get; set; }

        [SqlBuilder(DbFiledName = "cqmj")]
        public string Cqmj { get; set; }

        /// <summary>
        /// Province, City, Country and Address are four independent columns, and nothing here
        /// combines them into one string.
        /// </summary>
        [SqlBuilder(DbFiledName = "province")]
        public string Province { get; set; }

        [SqlBuilder(DbFiledName = "city")]
        public string City { get; set; }

        [SqlBuilder(DbFiledName = "country")]
        public string Country { get; set; }

        [SqlBuilder(DbFiledName = "address")]
        public string Address { get; set; }

        [SqlBuilder(DbFiledName = "yh")]
        public string Yh { get; set; }

        [SqlBuilder(DbFiledName = "zh")]
        public string Zh { get; set; }

        /// <summary>
        /// Saje is a string like every other field, so any amount arithmetic needs parsing by the
        /// caller.
        /// </summary>
        [SqlBuilder(DbFiledName = "saje")]
        public string Saje { get; set; }

        /// <summary>
        /// 物品名称
        /// </summary>
        [SqlBuilder(DbFiledName = "mc")]
        public string Mc { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [SqlBuilder(DbFiledName = "bz")]
        public string Bz { get; set; }

        /// <summary>
        /// zhgxsj is a string column, with no date type or format enforced here.
        /// </summary>
        [SqlBuilder(DbFiledName = "zhgxsj")]
        public string Zhgxsj { get; set; }
        #endregion

        /// <summary>
        /// 序号
        /// </summary>
        public string XH { get; set; }

        /// <summary>
        /// 财产类型显示
        /// </summary>
        public string CCLXSHOW { get; set; }

        /// <summary>
        /// 果实
        /// </summary>
        public string GS { get; set; }

        /// <summary>
        /// 质押
        /// </summary>
        public string ZY { get; set; }
    }
}
