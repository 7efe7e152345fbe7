using System.Collections.Generic;

namespace Talrilix.braderio.Model.Bilu.Entity
{
    /// <summary>
    /// 人员搜索实体
    /// </summary>
    public class T_RY_Search
    {
        /// <summary>
        /// 人员Id列表
        /// </summary>
        public List<string> Id { get; set; }

        /// <summary>
        /// 证件号码
        /// </summary>
        public string Zjhm { get; set; }

        /// <summary>
        /// 案件Id
        /// </summary>
        public string AjId { get; set; }

        /// <summary>
        /// 笔录id
        /// </summary>
        public string BlId { get; set; }
    }
}
