namespace Talrilix.braderio.Model.Bilu.DbTable
{
    /// <summary>
    /// 笔录对象类型(DM_BLDLX)
    /// </summary>
    public class DM_BLDLX
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string Bh { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Mc { get; set; }
        /// <summary>
        /// 系统代码
        /// </summary>
        public string Xh { get; set; }
        /// <summary>
        /// 是否显示
        /// </summary>
        public string Sfxs { get; set; }

    }
}
