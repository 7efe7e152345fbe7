/*
 * Holds search filter values as plain strings, with AfsjBegin and AfsjEnd as the two ends of one
 * Afsj range. Unlike T_BL_Search, a new instance already has Scbz set to "0" and Ajzl set to "1",
 * and keeps them unless the caller overwrites them.
 */
namespace Talrilix.braderio.Model.Bilu.Entity
{
    public class T_AJ_Search
    {
        public string Id { get; set; }

        public string Ajbh { get; set; }

        public string Ajmc { get; set; }

        public string AfsjBegin { get; set; }

        public string AfsjEnd { get; set; }

        public string Aylb { get; set; }

        public string Aybh { get; set; }

        public string Xsly { get; set; }

        public string Cbr { get; set; }

        public string Badwmc { get; set; }

        public string DCzmc { get; set; }

        /// <summary>
        /// 是否删除 0未删除
        /// </summary>
        public string Scbz { get; set; } = "0";

        /// <summary>
        /// 案件种类：1正常案件，2用来接扩展数据
        /// </summary>
        public string Ajzl { get; set; } = "1";
    }
}
