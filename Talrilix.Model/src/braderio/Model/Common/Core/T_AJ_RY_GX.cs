/*
 * Holds one link row as four strings: an Id key, an Ajid, a Ryid and a zhgxsj column. Its
 * Description text is T_Core_AJRY, which differs from the class name.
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
    [Description("T_Core_AJRY")]
    public class T_AJ_RY_GX
    {
        #region 实体属性
        /// <summary>
        /// This is the only property that sets PrimaryKey, so Id alone marks a row.
        /// </summary>
        [SqlBuilder(DbFiledName = "Id", PrimaryKey = "Id")]
        public string Id { get; set; }

        [SqlBuilder(DbFiledName = "ajid")]
        public string Ajid { get; set; }

        [SqlBuilder(DbFiledName = "ryid")]
        public string Ryid { get; set; }

        [SqlBuilder(DbFiledName = "zhgxsj")]
        public string Zhgxsj { get; set; }
        #endregion

    }
}
