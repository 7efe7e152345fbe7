/*
 * Maps one row of the t_dept_init table describing a unit: its region, grade, full and short
 * names, the related investigating, supervising and higher units, its department, and a contact.
 * Every column name matches its property name, and all columns are strings under the default
 * DbFiledType. So GetFiledsByModel emits each non-null value as a quoted literal and drops the
 * null ones. Id is both the primary key and an ordinary mapped column, so it appears in the field
 * map and in the result of GetPrimaryKey.
 */
using Talrilix.Model.Bilu.Attribute;
using Newtonsoft.Json;
using System.ComponentModel;

namespace Talrilix.braderio.Model.Bilu.DbTable
{
    /// <summary>
    /// GetClassDescription returns this text as the table name, so renaming the class leaves the
    /// table name unchanged, while editing the string changes it. Example: GetPrimaryKey with Id A1
    /// returns {"Id": "'A1'"}.
    /// </summary>
    [Description("t_dept_init")]
    public class DeptInfo
    {
        /// <summary>
        /// 单位Id
        /// </summary>
        [SqlBuilder(PrimaryKey = "Id", DbFiledName = "Id")]
        public string Id { get; set; }

        /// <summary>
        /// 行政区划
        /// </summary>
        [SqlBuilder(DbFiledName = "RegionName")]
        public string RegionName { get; set; }

        /// <summary>
        /// 单位等级
        /// </summary>
        [SqlBuilder(DbFiledName = "OfficType")]
        public string OfficType { get; set; }

        /// <summary>
        /// 单位全称
        /// </summary>
        [SqlBuilder(DbFiledName = "OfficName")]
        public string OfficName { get; set; }

        /// <summary>
        /// 单位简称
        /// </summary>
        [SqlBuilder(DbFiledName = "OfficShortName")]
        public string OfficShortName { get; set; }

        /// <summary>
        /// 本单位全称
        /// </summary>
        [SqlBuilder(DbFiledName = "DeptName")]
        public string DeptName { get; set; }

        /// <summary>
        /// 本单位简称
        /// </summary>
        [SqlBuilder(DbFiledName = "DeptShortName")]
        public string DeptShortName { get; set; }

        /// <summary>
        /// 侦查机关
        /// </summary>
        [SqlBuilder(DbFiledName = "InspectionDeptName")]
        public string InspectionDeptName { get; set; }

        /// <summary>
        /// 监督机关
        /// </summary>
        [SqlBuilder(DbFiledName = "SupervisionDeptName")]
        public string SupervisionDeptName { get; set; }

        /// <summary>
        /// 行政代码6+2
        /// </summary>
        [SqlBuilder(DbFiledName = "DeptCode")]
        public string DeptCode { get; set; }

        /// <summary>
        /// 上级单位
        /// </summary>
        [SqlBuilder(DbFiledName = "HigherDeptName")]
        public string HigherDeptName { get; set; }

        /// <summary>
        /// 上级单位简称
        /// </summary>
        [SqlBuilder(DbFiledName = "HigherDeptShortName")]
        public string HigherDeptShortName { get; set; }

        /// <summary>
        /// 本部门名称
        /// </summary>
        [SqlBuilder(DbFiledName = "DepartName")]
        public string DepartName { get; set; }

        /// <summary>
        /// 本部门简称
        /// </summary>
        [SqlBuilder(DbFiledName = "DepartShortName")]
        public string DepartShortName { get; set; }
        /// <summary>
        /// 联系人名称
        /// </summary>
        [SqlBuilder(DbFiledName = "ContactName")]
        public string ContactName { get; set; }
        /// <summary>
        /// 联系人电话
        /// </summary>
        [SqlBuilder(DbFiledName = "ContactPhone")]
        public string ContactPhone { get; set; }
    }
}
