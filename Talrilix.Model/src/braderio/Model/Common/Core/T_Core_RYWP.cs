/*
 * Holds one link row as four strings: an Id key, a Ryid, a Wpid and a zhgxsj column. Its
 * Description text matches the class name.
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
    [Description("T_Core_RYWP")]
    public class T_Core_RYWP
    {
        #region 实体属性
        /// <summary>
        /// Only this property sets PrimaryKey, so Id alone marks a row.
        /// </summary>
        [SqlBuilder(DbFiledName = "Id", PrimaryKey = "Id")]
        public string Id { get; set; }

        [SqlBuilder(DbFiledName = "ryid")]
        public string Ryid { get; set; }

        [SqlBuilder(DbFiledName = "wpid")]
        public string Wpid { get; set; }

        [SqlBuilder(DbFiledName = "zhgxsj")]
        public string Zhgxsj { get; set; }
        #endregion

    }
}
