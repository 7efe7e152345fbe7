/*
 * Holds search filter values as plain strings, with KssjStart and KssjEnd as the two ends of one
 * Kssj range. Nothing has a default, so Scbz and every other field stay null until set.
 */
namespace Talrilix.braderio.Model.Bilu.Entity
{
    public class T_BL_Search
    {
        public string Id { get; set; }

        public string Bllx { get;set; }

        public string Xtid { get; set; }

        public string Ajid { get; set; }

        public string Ajbh { get; set; }

        public string Ajmc { get; set; }

        public string Whdx { get; set; }

        public string Zjhm { get; set; }

        public string KssjStart { get; set; }

        public string KssjEnd { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        public string Scbz { get; set; }

        public string zybl { get; set; }
    }
}
