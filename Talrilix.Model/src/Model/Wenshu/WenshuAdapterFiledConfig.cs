/*
 * Maps one row of the T_WS_AdpterWordField table, which describes how a report field is laid out
 * in a generated document: its source table and field, display length and spacing, grouping within
 * a line, and ordering. The class Description supplies the table name, and the SqlBuilder
 * attributes supply column names for ReflectAttributeHelper, with Id as the primary key. None of
 * the attributes sets DbFiledType, so GetFiledsByModel quotes every column, the int ones too
 * (WordLength 12 becomes '12'). The int columns are never null and always appear, and CharSpace
 * and IsShow start as " " and "1". Instances sort by GroupNo.
 */
using Talrilix.Model.Bilu.Attribute;
using System;
using System.ComponentModel;

namespace Talrilix.Model.Wenshu
{
    /// <summary>
    /// 文书生成相关配置
    /// </summary>
    [Serializable]
    [Description("T_WS_AdpterWordField")]
    public class WenshuAdapterFiledConfig : IComparable<WenshuAdapterFiledConfig>
    {
        /// <summary>
        /// 对应数据库表里面的Id
        /// </summary>
        [SqlBuilder(PrimaryKey = "Id", DbFiledName = "Id")]
        public string Id { get; set; }
        /// <summary>
        /// 文书编号
        /// </summary>
        [SqlBuilder(DbFiledName = "WSBH")]
        public string WSBH { get; set; }
        /// <summary>
        /// 报表数据来源标识=表A别名.字段名
        /// </summary>
        [SqlBuilder(DbFiledName = "ReportTableName")]
        public string ReportTableName { get; set; }
        /// <summary>
        /// 报表显示字段
        /// </summary>
        [SqlBuilder(DbFiledName = "ReportFieldName")]
        public string ReportFieldName { get; set; }
        /// <summary>
        /// 报表字段中文名称
        /// </summary>
        [SqlBuilder(DbFiledName = "ReportFieldAlias")]
        public string ReportFieldAlias { get; set; }
        /// <summary>
        /// 文书字段描述，可以使用逗号将多个数据文件分割
        /// </summary>
        [SqlBuilder(DbFiledName = "WordFieldName")]
        public string WordFieldName { get; set; }
        /// <summary>
        /// 显示空间长度
        /// </summary>
        [SqlBuilder(DbFiledName = "WordLength")]
        public int WordLength { get; set; }
        /// <summary>
        /// 字符显示间距
        /// </summary>
        [SqlBuilder(DbFiledName = "CharSpace")]
        public string CharSpace { get; set; } = " ";
        /// <summary>
        /// 显示直接的间距AS
        /// </summary>
        [SqlBuilder(DbFiledName = "DisplayType")]
        public string DisplayType { get; set; }
        /// <summary>
        /// 测试数据 
        /// </summary>
        [SqlBuilder(DbFiledName = "TestData")]
        public string TestData { get; set; }
        /// <summary>
        ///  是否前段显示
        /// </summary>
        [SqlBuilder(DbFiledName = "IsShow")]
        public string IsShow { get; set; } = "1";
        /// <summary>
        /// 字段类型,参考代码表26
        /// </summary>
        [SqlBuilder(DbFiledName = "FieldType")]
        public string FieldType { get; set; }
        /// <summary>
        /// 空格长度 
        /// </summary>
        [SqlBuilder(DbFiledName = "BlankLength")]
        public int BlankLength { get; set; }
        /// <summary>
        /// 字段最大长度
        /// </summary>
        [SqlBuilder(DbFiledName = "MaxLength")]
        public int MaxLength { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        [SqlBuilder(DbFiledName = "ModifyTime")]
        public string ModifyTime { get; set; }
        /// <summary>
        /// 操作人员警号 
        /// </summary>
        [SqlBuilder(DbFiledName = "ModifyUser")]
        public string ModifyUser { get; set; }
        /// <summary>
        /// 分组id,用于将放在一行的内容设置为同一个id,例如：职务 和姓名是放在一行，则设置同一个id
        /// </summary>
        [SqlBuilder(DbFiledName = "GroupId")]
        public string GroupId { get; set; }
        /// <summary>
        /// 各个分组的间距；
        /// </summary>
        [SqlBuilder(DbFiledName = "GroupCharSpace")]
        public string GroupCharSpace { get; set; }
        /// <summary>
        /// 排序序号
        /// </summary>
        [SqlBuilder(DbFiledName = "GroupNo")]
        public int GroupNo { get; set; }
        /// <summary>
        /// 该分组总的字符数
        /// </summary>
        [SqlBuilder(DbFiledName = "GroupTotalChar")]
        public int GroupTotalChar { get; set; }
        /// <summary>
        /// 该分组总的每行字符数
        /// </summary>
        [SqlBuilder(DbFiledName = "GroupRowCharNum")]
        public int GroupRowCharNum { get; set; }
        /// <summary>
        /// 该分组总的每行开始字符段
        /// </summary>
        [SqlBuilder(DbFiledName = "GroupRowStartIndex")]
        public int GroupRowStartIndex { get; set; }
        /// <summary>
        /// 分组类型 如果是""表示空格，如果是tab，表示制表符；
        /// </summary>
        [SqlBuilder(DbFiledName = "GroupType")]
        public int GroupType { get; set; }

        /// <summary>
        /// Orders by GroupNo alone. Two configs with the same GroupNo compare as equal even when
        /// their WSBH or GroupId differ. A null other throws NullReferenceException when GroupNo is
        /// read.
        /// </summary>
        public int CompareTo(WenshuAdapterFiledConfig other)
        {
            // Example: a GroupNo of 3 against 1 gives 1, so an ascending sort places this config
            // after the other.
            if (this.GroupNo > other.GroupNo) return 1;
            else if (this.GroupNo == other.GroupNo)
            {
                // Ties return 0, and List.Sort is not stable, so configs with the same GroupNo may
                // end up in any relative order.
                return 0;
            }
            else
            {
                // A smaller GroupNo gives -1, which puts this config first in an ascending sort.
                return -1;
            }
        }
    }
}
