namespace Talrilix.braderio.Model.Bilu.DbTable
{
    /// <summary>
    /// 笔录笔录类型(DM_BLLX)
    /// </summary>
    public class DM_BLLX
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
        /// 简称
        /// </summary>
        public string Jgdw { get; set; }
        /// <summary>
        /// 案件类型细分
        /// </summary>
        public string Ajlx { get; set; }
        /// <summary>
        /// 笔录类型细分
        /// </summary>
        public string Bllx { get; set; }
        /// <summary>
        /// 是否有加页
        /// </summary>
        public string Plus { get; set; }
        /// <summary>
        /// 对象类型
        /// </summary>
        public string Dxlx { get; set; }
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
