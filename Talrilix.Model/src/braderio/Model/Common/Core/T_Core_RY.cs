/*
 * Holds one T_Core_RY row in string properties. SqlBuilder tags pair each stored property with the
 * column text in DbFiledName, and Id is the only one that sets PrimaryKey. Dates and numbers such
 * as Csrq and Nl are strings too, so callers do any parsing or formatting. ryjslx and the members
 * after the #region have no SqlBuilder tag, so the class records no column for them. The class is
 * Serializable and carries the Description text T_Core_RY.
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
    [Description("T_Core_RY")]
    public class T_Core_RY
    {
        #region 实体属性
        /// <summary>
        /// The column text is lowercase "id" while the PrimaryKey text is "Id". The two are
        /// separate strings in the attribute.
        /// </summary>
        [SqlBuilder(DbFiledName = "id", PrimaryKey = "Id")]
        public string Id { get; set; }

        [SqlBuilder(DbFiledName = "rylx")]
        public string Rylx { get; set; }

        [SqlBuilder(DbFiledName = "rybh")]
        public string Rybh { get; set; }

        [SqlBuilder(DbFiledName = "zjlx")]
        public string Zjlx { get; set; }

        /// <summary>
        /// Zjhm keeps the value as given. ZjhmShow, further down, is an untagged separate property,
        /// and T_RY_Search has its own Zjhm of the same name for filtering.
        /// </summary>
        [SqlBuilder(DbFiledName = "zjhm")]
        public string Zjhm { get; set; }

        [SqlBuilder(DbFiledName = "xm")]
        public string Xm { get; set; }

        [SqlBuilder(DbFiledName = "cym")]
        public string Cym { get; set; }

        [SqlBuilder(DbFiledName = "ch")]
        public string Ch { get; set; }

        [SqlBuilder(DbFiledName = "xb")]
        public string Xb { get; set; }

        /// <summary>
        /// Csrq and Nl are stored in two columns with nothing in this class keeping them
        /// consistent. A change to one does not update the other.
        /// </summary>
        [SqlBuilder(DbFiledName = "csrq")]
        public string Csrq { get; set; }

        [SqlBuilder(DbFiledName = "nl")]
        public string Nl { get; set; }

        [SqlBuilder(DbFiledName = "mz")]
        public string Mz { get; set; }

        [SqlBuilder(DbFiledName = "whcd")]
        public string Whcd { get; set; }

        [SqlBuilder(DbFiledName = "zy")]
        public string Zy { get; set; }

        [SqlBuilder(DbFiledName = "gzdw")]
        public string Gzdw { get; set; }

        [SqlBuilder(DbFiledName = "gj")]
        public string Gj { get; set; }

        [SqlBuilder(DbFiledName = "lxdh")]
        public string Lxdh { get; set; }

        [SqlBuilder(DbFiledName = "zzmm")]
        public string Zzmm { get; set; }

        [SqlBuilder(DbFiledName = "zzsf")]
        public string Zzsf { get; set; }

        [SqlBuilder(DbFiledName = "hjd")]
        public string Hjd { get; set; }

        [SqlBuilder(DbFiledName = "hjdxz")]
        public string Hjdxz { get; set; }

        [SqlBuilder(DbFiledName = "xzd")]
        public string Xzd { get; set; }

        [SqlBuilder(DbFiledName = "xzdxz")]
        public string Xzdxz { get; set; }

        [SqlBuilder(DbFiledName = "zw")]
        public string Zw { get; set; }

        [SqlBuilder(DbFiledName = "lyfs")]
        public string Lyfs { get; set; }

        [SqlBuilder(DbFiledName = "fybz")]
        public string Fybz { get; set; }

        [SqlBuilder(DbFiledName = "wxhm")]
        public string Wxhm { get; set; }

        /// <summary>
        /// The column text is uppercase "DLR", unlike most tags in this class. When renaming the
        /// property, leave DbFiledName as written, because that string, not the property name, is
        /// what the tag holds.
        /// </summary>
        [SqlBuilder(DbFiledName = "DLR")]
        public string Dlr { get; set; }

        /// <summary>
        /// The column text here is uppercase "SCBZ". T_Core_AJ has a Scbz with no tag at all.
        /// </summary>
        [SqlBuilder(DbFiledName = "SCBZ")]
        public string Scbz { get; set; }

        [SqlBuilder(DbFiledName = "sfczgl")]
        public string Sfczgl { get; set; }

        [SqlBuilder(DbFiledName = "rdsj")]
        public string Rdsj { get; set; }

        /// <summary>
        /// 职务
        /// </summary>
        [SqlBuilder(DbFiledName = "dnzw")]
        public string Dnzw { get; set; }

        [SqlBuilder(DbFiledName = "qtzw")]
        public string Qtzw { get; set; }

        [SqlBuilder(DbFiledName = "xzzw")]
        public string Xzzw { get; set; }

        [SqlBuilder(DbFiledName = "zj")]
        public string Zj { get; set; }

        [SqlBuilder(DbFiledName = "sfzxwy")]
        public string Sfzxwy { get; set; }

        [SqlBuilder(DbFiledName = "zxwyhj")]
        public string Zxwyhj { get; set; }

        [SqlBuilder(DbFiledName = "sfrddb")]
        public string Sfrddb { get; set; }

        [SqlBuilder(DbFiledName = "rddbhj")]
        public string Rddbhj { get; set; }

        [SqlBuilder(DbFiledName = "sfddb")]
        public string Sfddb { get; set; }

        [SqlBuilder(DbFiledName = "ddbhj")]
        public string Ddbhj { get; set; }

        /// <summary>
        /// Dwmc through Dwrysf each map to their own column. The untagged XmDw further down is
        /// separate, and nothing here combines Xm and Dwmc into it.
        /// </summary>
        [SqlBuilder(DbFiledName = "dwmc")]
        public string Dwmc { get; set; }

        [SqlBuilder(DbFiledName = "dwztzgzzmc")]
        public string Dwztzgzzmc { get; set; }

        [SqlBuilder(DbFiledName = "dwtyshxydm")]
        public string Dwtyshxydm { get; set; }

        [SqlBuilder(DbFiledName = "dwdz")]
        public string Dwdz { get; set; }

        [SqlBuilder(DbFiledName = "dwfddbrxm")]
        public string Dwfddbrxm { get; set; }

        [SqlBuilder(DbFiledName = "dwlxdh")]
        public string Dwlxdh { get; set; }

        [SqlBuilder(DbFiledName = "dwrysf")]
        public string Dwrysf { get; set; }


        /// <summary>
        /// The zhgxsj column also appears in T_AJ_RY_GX, T_Core_AJ, T_Core_AJWP, T_Core_RYWP and
        /// T_Core_WP, each time as a string.
        /// </summary>
        [SqlBuilder(DbFiledName = "zhgxsj")]
        public string Zhgxsj { get; set; }

        /// <summary>
        /// ryjslx has only a JsonProperty tag, so Newtonsoft.Json reads and writes it under
        /// "ryjslx". Because it has no SqlBuilder tag, the class records no column name for it. Its
        /// lowercase property name differs from the rest of the class.
        /// </summary>
        [JsonProperty("ryjslx")]
        public string ryjslx { get; set; }

        /// <summary>
        /// 工作簿号
        /// </summary>
        [SqlBuilder(DbFiledName = "gxbh")]
        public string Gxbh { get; set; }
        #endregion

        /// <summary>
        /// 序号
        /// </summary>
        public string XH { get; set; }

        /// <summary>
        /// 人员姓名+单位名称
        /// </summary>
        public string XmDw { get; set; }

        /// <summary>
        /// 证件类型
        /// </summary>
        public string ZjlxShow { get; set; }

        /// <summary>
        /// 证件号码
        /// </summary>
        public string ZjhmShow { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string LxdhShow { get; set; }
    }
}
