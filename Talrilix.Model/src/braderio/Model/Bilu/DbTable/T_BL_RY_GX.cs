/*
 * Maps one link row of the T_BL_RY table, tying a record id to person ids kept as one
 * comma-separated string, together with a role type code.
 */
using System;

using Talrilix.Model.Bilu.Attribute;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Talrilix.braderio.Model.Bilu.DbTable
{
    /// <summary>
    /// The table name comes from Description, not from the class name. PrimaryKey "Id" differs in
    /// case from DbFiledName "id", so GetPrimaryKey keys on Id while GetFiledsByModel keys on id.
    /// </summary>
    [Serializable]
    [Description("T_BL_RY")]
    public class T_BL_RY_GX
    {
        /// <summary>
        /// 对应数据库表里面的Id
        /// </summary>
        [SqlBuilder(PrimaryKey = "Id", DbFiledName = "id")]
        public string Id { get; set; }
        /// <summary>
        /// 笔录编号
        /// </summary>
        [SqlBuilder(DbFiledName = "blid")]
        public string Blid { get; set; }
        /// <summary>
        /// 人员id,多个id逗号分割
        /// </summary>
        [SqlBuilder(DbFiledName = "ryid")]
        public string Ryid { get; set; }

        /// <summary>
        /// 人员角色类型见代码表11
        /// </summary>
        [SqlBuilder(DbFiledName = "ryjslx")]
        public string Ryjslx { get; set; }

        /// <summary>
        /// 最后更新时间yyyy-MM-dd HH:mm:ss
        /// </summary>
        [SqlBuilder(DbFiledName = "zhgxsj")]
        public string Zhgxsj { get; set; }
    }
}
