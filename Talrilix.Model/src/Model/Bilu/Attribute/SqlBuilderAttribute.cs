using System;

namespace Talrilix.Model.Bilu.Attribute
{
    /// <summary>
    /// 特性：用反射来给对象属性赋值
    /// </summary>
    public class SqlBuilderAttribute : System.Attribute
    {
        /// <summary>
        /// 当前表的主键
        /// </summary>
        public string PrimaryKey { get; set; }

        /// <summary>
        /// 映射数据库的字段
        /// </summary>
        public string DbFiledName { get; set; }

        /// <summary>
        /// 忽略
        /// </summary>
        public Boolean Ingore { get; set; }

        /// <summary>
        /// 字段默认string 偶尔有int类型
        /// </summary>
        public Type DbFiledType { get; set; } = typeof(string);
    }
}
